/*
 * Runs an eight-question, three-choice quiz entirely through UI button callbacks and GameObject
 * visibility. startQuiz shows question one with its three buttons. Each answer method then
 * switches on the shared count field to find the question on screen, hides that board and its
 * buttons, shows the next set, and adds to correct or wrong by a fixed answer key. After the
 * eighth answer, the score board gets the correct tally and the reset button appears. resetQuiz
 * hides every board and zeroes the counters, so it has to run between rounds for the next score to
 * start from zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class quiz : MonoBehaviour {

    // Start button, score board, reset button, intro title.
    public GameObject start;

    /// <summary>
    /// The Text found under this object receives the final score string at the end of a round.
    /// </summary>
    public GameObject score;

    /// <summary>
    /// Shown only once the eighth question is answered; resetQuiz hides it again.
    /// </summary>
    public GameObject reset;

    /// <summary>
    /// Hidden by startQuiz and shown again by resetQuiz, alongside the start button.
    /// </summary>
    public GameObject intro;

    // Each question board
    public GameObject question_1, question_2, question_3, question_4, question_5, question_6, question_7, question_8;

    // 24x Objects - Each choice of button
    public GameObject answer_1_A, answer_1_B, answer_1_C; //first Question

    public GameObject answer_2_A, answer_2_B, answer_2_C; //Second Question

    public GameObject answer_3_A, answer_3_B, answer_3_C;

    public GameObject answer_4_A, answer_4_B, answer_4_C;

    public GameObject answer_5_A, answer_5_B, answer_5_C;

    public GameObject answer_6_A, answer_6_B, answer_6_C;

    public GameObject answer_7_A, answer_7_B, answer_7_C;

    public GameObject answer_8_A, answer_8_B, answer_8_C;

    // Score, and avoid clicking same button more than once counter
    private int correct;
    /// <summary>
    /// Each answer adds to either correct or wrong, so the two always sum to the number of
    /// questions answered in the current round.
    /// </summary>
    private int wrong;
    /// <summary>
    /// Number of the question on screen, 1 to 8. Every answer method switches on it, so it must
    /// stay in step with the visible board. It starts at 1, so the first round needs no reset
    /// before startQuiz.
    /// </summary>
    private int count = 1;

    /// <summary>
    /// Appended to the correct tally for the score text, so 5 correct gives "5 / 8". The eight
    /// matches the answer key: A is right on 5, 6 and 8, B on 1 and 3, and C on 2, 4 and 7.
    /// </summary>
    private string total = " / 8"; // Score total with sum added on fun 

    // Set quiz back to start
    public void resetQuiz()
    {
        // 3x showing
        start.SetActive(true);
        // Score board and reset button go away while the start button and intro come back, leaving
        // only the entry screen visible.
        score.SetActive(false);
        reset.SetActive(false);
        intro.SetActive(true);

        // All Qestion boards hidden
        // Set all buttons to false, then question_1 buttons to True in the start button, so show quiz can start
        answer_1_A.SetActive(false);
        answer_1_B.SetActive(false);
        answer_1_C.SetActive(false);
        question_1.SetActive(false);

        answer_2_A.SetActive(false);
        answer_2_B.SetActive(false);
        answer_2_C.SetActive(false);
        question_2.SetActive(false);

        answer_3_A.SetActive(false);
        answer_3_B.SetActive(false);
        answer_3_C.SetActive(false);
        question_3.SetActive(false);

        answer_4_A.SetActive(false);
        answer_4_B.SetActive(false);
        answer_4_C.SetActive(false);
        question_4.SetActive(false);

        answer_5_A.SetActive(false);
        answer_5_B.SetActive(false);
        answer_5_C.SetActive(false);
        question_5.SetActive(false);

        answer_6_A.SetActive(false);
        answer_6_B.SetActive(false);
        answer_6_C.SetActive(false);
        question_6.SetActive(false);

        answer_7_A.SetActive(false);
        answer_7_B.SetActive(false);
        answer_7_C.SetActive(false);
        question_7.SetActive(false);

        answer_8_A.SetActive(false);
        answer_8_B.SetActive(false);
        answer_8_C.SetActive(false);
        question_8.SetActive(false);

        count = 1;  // Reset count after each round
        // correct is zeroed only here. Without a call to resetQuiz, a second round adds to the
        // first round's tally, since the answer methods never clear it.
        correct = 0;
        wrong = 0;

    }

    // Start quiz, show first question
    public void startQuiz()
    {
        // count is already 1 here, from its initializer, from resetQuiz or from the end of the
        // previous round, so the first press lands in case 1.
        start.SetActive(false);
        intro.SetActive(false);

        // Only question one's board and buttons are shown now; each later set is turned on by the
        // answer methods as the previous question is answered.
        answer_1_A.SetActive(true);
        answer_1_B.SetActive(true);
        answer_1_C.SetActive(true);
        question_1.SetActive(true);
    }

    // Answer buttons ***

    public void answer_A_Box() // A button
    {
        // Each case hides the board numbered count, shows the next one, then raises one tally.
        // Trace: on question 5, a press here hides board 5, shows board 6 and adds 1 to correct,
        // and the increment after the switch makes count 6.
        switch (count)
        {
            // Ignore incorrect answers, continue to next question, increase score for future use.
            case 1: //Question 1 *** When A wrong ***          

                question_1.SetActive(false);
                answer_1_A.SetActive(false);
                answer_1_B.SetActive(false);
                answer_1_C.SetActive(false);

                question_2.SetActive(true);
                answer_2_A.SetActive(true);
                answer_2_B.SetActive(true);
                answer_2_C.SetActive(true);

                // No case ever shows an earlier board again, so a wrong choice costs the point and
                // the quiz still moves forward by one question.
                wrong = wrong + 1;

                break;

            case 2: //Question 2 *** When A wrong ***

                question_2.SetActive(false);
                answer_2_A.SetActive(false);
                answer_2_B.SetActive(false);
                answer_2_C.SetActive(false);

                question_3.SetActive(true);
                answer_3_A.SetActive(true);
                answer_3_B.SetActive(true);
                answer_3_C.SetActive(true);

                wrong = wrong + 1;

                break;

            case 3: //Question 3 *** When A wrong ***

                question_3.SetActive(false);
                answer_3_A.SetActive(false);
                answer_3_B.SetActive(false);
                answer_3_C.SetActive(false);

                question_4.SetActive(true);
                answer_4_A.SetActive(true);
                answer_4_B.SetActive(true);
                answer_4_C.SetActive(true);

                wrong = wrong + 1;

                break;

            case 4: //Question 4 *** When A wrong ***

                question_4.SetActive(false);
                answer_4_A.SetActive(false);
                answer_4_B.SetActive(false);
                answer_4_C.SetActive(false);

                question_5.SetActive(true);
                answer_5_A.SetActive(true);
                answer_5_B.SetActive(true);
                answer_5_C.SetActive(true);

                wrong = wrong + 1;

                break;

            case 5: //Question 5 *** When A correct ***

                question_5.SetActive(false);
                answer_5_A.SetActive(false);
                answer_5_B.SetActive(false);
                answer_5_C.SetActive(false);

                question_6.SetActive(true);
                answer_6_A.SetActive(true);
                answer_6_B.SetActive(true);
                answer_6_C.SetActive(true);

                // Questions 5 and 6 are where A is the key, so correct rises here instead of
                // wrong.
                correct = correct + 1;

                break;

            case 6: //Question 6 *** When A correct ***

                question_6.SetActive(false);
                answer_6_A.SetActive(false);
                answer_6_B.SetActive(false);
                answer_6_C.SetActive(false);

                question_7.SetActive(true);
                answer_7_A.SetActive(true);
                answer_7_B.SetActive(true);
                answer_7_C.SetActive(true);

                correct = correct + 1;

                break;

            case 7: //Question 7 *** When A wrong ***

                question_7.SetActive(false);
                answer_7_A.SetActive(false);
                answer_7_B.SetActive(false);
                answer_7_C.SetActive(false);

                question_8.SetActive(true);
                answer_8_A.SetActive(true);
                answer_8_B.SetActive(true);
                answer_8_C.SetActive(true);

                wrong = wrong + 1;

                break;

            default: // All buttons to false, show score board with result + option to redo quiz.

                // The default case stands for question 8, where A is the key. Any count outside 1
                // to 7 also lands here and ends the round.
                correct = correct + 1;

                question_8.SetActive(false);
                answer_8_A.SetActive(false);
                answer_8_B.SetActive(false);
                answer_8_C.SetActive(false);

                // The tally is written before the board is shown, so correct 6 gives "6 / 8".
                score.GetComponentInChildren<Text>().text = correct.ToString() + total; // Add correct answers + standard str to text for scoring display.
                score.SetActive(true);
                reset.SetActive(true);
                // Set to 0 so that the increment after the switch leaves count at 1, ready for
                // question one of the next round.
                count = 0; // End round, button press not vaild here but fix for some buttons on second run.

                break;

        }
        // Runs after every case, default included, moving count on to the next question number.
        count = count + 1;
    }

        // Same thing for B, correct at Q1 and Q3.
    public void answer_B_Box()
    {
        // Mirrors answer_A_Box case for case and differs only in which tally each case raises.
        switch (count)
        {
            case 1: //Question 1 *** When B Correct***

                question_1.SetActive(false);
                answer_1_A.SetActive(false);
                answer_1_B.SetActive(false);
                answer_1_C.SetActive(false);

                question_2.SetActive(true);
                answer_2_A.SetActive(true);
                answer_2_B.SetActive(true);
                answer_2_C.SetActive(true);

                correct = correct + 1;

                break;

            case 2: //Question 2 *** When B wrong ***

                question_2.SetActive(false);
                answer_2_A.SetActive(false);
                answer_2_B.SetActive(false);
                answer_2_C.SetActive(false);

                question_3.SetActive(true);
                answer_3_A.SetActive(true);
                answer_3_B.SetActive(true);
                answer_3_C.SetActive(true);

                wrong = wrong + 1;

                break;

            case 3: //Question 3 *** When B Correct***

                question_3.SetActive(false);
                answer_3_A.SetActive(false);
                answer_3_B.SetActive(false);
                answer_3_C.SetActive(false);

                question_4.SetActive(true);
                answer_4_A.SetActive(true);
                answer_4_B.SetActive(true);
                answer_4_C.SetActive(true);

                correct = correct + 1;

                break;

            case 4: //Question 4 *** When B wrong ***

                question_4.SetActive(false);
                answer_4_A.SetActive(false);
                answer_4_B.SetActive(false);
                answer_4_C.SetActive(false);

                question_5.SetActive(true);
                answer_5_A.SetActive(true);
                answer_5_B.SetActive(true);
                answer_5_C.SetActive(true);

                wrong = wrong + 1;

                break;

            case 5: //Question 5 *** When B wrong ***

                question_5.SetActive(false);
                answer_5_A.SetActive(false);
                answer_5_B.SetActive(false);
                answer_5_C.SetActive(false);

                question_6.SetActive(true);
                answer_6_A.SetActive(true);
                answer_6_B.SetActive(true);
                answer_6_C.SetActive(true);

                wrong = wrong + 1;

                break;

            case 6: //Question 6 *** When B wrong ***

                question_6.SetActive(false);
                answer_6_A.SetActive(false);
                answer_6_B.SetActive(false);
                answer_6_C.SetActive(false);

                question_7.SetActive(true);
                answer_7_A.SetActive(true);
                answer_7_B.SetActive(true);
                answer_7_C.SetActive(true);

                wrong = wrong + 1;

                break;

            case 7: //Question 7 *** When B wrong ***

                question_7.SetActive(false);
                answer_7_A.SetActive(false);
                answer_7_B.SetActive(false);
                answer_7_C.SetActive(false);

                question_8.SetActive(true);
                answer_8_A.SetActive(true);
                answer_8_B.SetActive(true);
                answer_8_C.SetActive(true);

                wrong = wrong + 1;

                break;


            // Question 8's key is A, so B here always counts as wrong before the score is shown.
            default:

                wrong = wrong + 1;

                question_8.SetActive(false);
                answer_8_A.SetActive(false);
                answer_8_B.SetActive(false);
                answer_8_C.SetActive(false);

                score.GetComponentInChildren<Text>().text = correct.ToString() + total;
                score.SetActive(true);
                reset.SetActive(true);
                // Same end-of-round handling as in answer_A_Box: the increment below turns this 0
                // into 1.
                count = 0;

                break;
        }
        // Advances to the next question number after whichever case ran.
        count = count + 1;
    }

        // Basically the same thing, only correct at Q2, Q4 and Q7.
    public void answer_C_Box()
    {
        // Uses the same switch layout as the other two methods. Changing the key means editing the
        // matching case in all three methods so that each question keeps exactly one correct
        // choice and the total stays eight.
        switch (count)
        {
            case 1: //Question 1 *** When C wrong ***

                question_1.SetActive(false);
                answer_1_A.SetActive(false);
                answer_1_B.SetActive(false);
                answer_1_C.SetActive(false);

                question_2.SetActive(true);
                answer_2_A.SetActive(true);
                answer_2_B.SetActive(true);
                answer_2_C.SetActive(true);

                wrong = wrong + 1;

                break;

            case 2: //Question 2 *** When C Correct***

                question_2.SetActive(false);
                answer_2_A.SetActive(false);
                answer_2_B.SetActive(false);
                answer_2_C.SetActive(false);

                question_3.SetActive(true);
                answer_3_A.SetActive(true);
                answer_3_B.SetActive(true);
                answer_3_C.SetActive(true);

                correct = correct + 1;

                break;

            case 3: //Question 3 *** When C wrong ***

                question_3.SetActive(false);
                answer_3_A.SetActive(false);
                answer_3_B.SetActive(false);
                answer_3_C.SetActive(false);

                question_4.SetActive(true);
                answer_4_A.SetActive(true);
                answer_4_B.SetActive(true);
                answer_4_C.SetActive(true);

                wrong = wrong + 1;

                break;

            case 4: //Question 4 *** When C Correct***

                question_4.SetActive(false);
                answer_4_A.SetActive(false);
                answer_4_B.SetActive(false);
                answer_4_C.SetActive(false);

                question_5.SetActive(true);
                answer_5_A.SetActive(true);
                answer_5_B.SetActive(true);
                answer_5_C.SetActive(true);

                correct = correct + 1;

                break;

            case 5: //Question 5 *** When C wrong ***

                question_5.SetActive(false);
                answer_5_A.SetActive(false);
                answer_5_B.SetActive(false);
                answer_5_C.SetActive(false);

                question_6.SetActive(true);
                answer_6_A.SetActive(true);
                answer_6_B.SetActive(true);
                answer_6_C.SetActive(true);

                wrong = wrong + 1;

                break;

            case 6: //Question 6 *** When C wrong ***

                question_6.SetActive(false);
                answer_6_A.SetActive(false);
                answer_6_B.SetActive(false);
                answer_6_C.SetActive(false);

                question_7.SetActive(true);
                answer_7_A.SetActive(true);
                answer_7_B.SetActive(true);
                answer_7_C.SetActive(true);

                wrong = wrong + 1;

                break;

            case 7: //Question 7 *** When C Correct***

                question_7.SetActive(false);
                answer_7_A.SetActive(false);
                answer_7_B.SetActive(false);
                answer_7_C.SetActive(false);

                question_8.SetActive(true);
                answer_8_A.SetActive(true);
                answer_8_B.SetActive(true);
                answer_8_C.SetActive(true);

                correct = correct + 1;

                break;


            // Question 8 is keyed to A, so C here lands in wrong and then ends the round with the
            // score board.
            default:

                wrong = wrong + 1;

                question_8.SetActive(false);
                answer_8_A.SetActive(false);
                answer_8_B.SetActive(false);
                answer_8_C.SetActive(false);

                score.GetComponentInChildren<Text>().text = correct.ToString() + total;
                score.SetActive(true);
                reset.SetActive(true);
                count = 0;

                break;
        }
        // Advances count; after the default case this turns 0 into 1.
        count = count + 1;
    }
}
