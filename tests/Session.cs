/*
 * Wraps a Player that runs text commands and appends each printed line to Lines. Construction
 * first clears static fields across the app's scripts, so one test's state doesn't reach the next.
 * It then optionally loads a loader scene and steps two frames. Parallel runs are turned off for
 * the assembly because those statics and the active scene are shared by every session.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh player, as a user starts it, with what it printed; commands run as typed.
/// </summary>
public class Session
{
    /// <summary>
    /// Every line the player prints, in order; Said returns only the tail added by its own
    /// commands.
    /// </summary>
    public readonly List<string> Lines = new List<string>();
    public readonly Player Player;

    public Session(string loader = null)
    {
        // Runs before the Player exists, so the new player starts from cleared statics.
        FreshApp();
        Player = new Player(Lines.Add);
        // Loading goes through a call command like any other. The two frames let the loaded scene
        // start and switch to its target.
        if (loader != null) Run("call SceneManager.LoadScene " + loader, "frames 2");
    }

    /// <summary>Static fields start over, as in a new run of the app.</summary>
    static void FreshApp()
    {
        createObjectList.objectList.Clear();
        createObjectList.colourList.Clear();
        createObjectList.textureList.Clear();
        createObjectList.materialList.Clear();
        createObjectList.materialArrayList.Clear();
        foreach (var list in new[] { DefaultTrackableEventHandler.iconList, DefaultTrackableEventHandler.locationList, TrackablePlane.iconList, TrackablePlane.locationList })
            list.Clear();
        DefaultTrackableEventHandler.indexIcon = DefaultTrackableEventHandler.indexLocation = TrackablePlane.indexIcon = TrackablePlane.indexLocation = 0;
        DefaultTrackableEventHandler.canRotate = TrackablePlane.canRotate = true;
        Flip_90.m_Fliped = false;
        changeToGreen.greenColourChanged = changeToOrange.orangeColourChanged = changeToYellow.yellowColourChanged = false;
        ChangeToMixColourOrangeGreen.orangeAndGreenColourChanged = false;
        changeToGreen.indexGreen = changeToOrange.indexOrange = changeToYellow.indexYellow = ChangeToMixColourOrangeGreen.indexMixed = 0;
        ButtonManager.buttonTag = null;
        // -1 is Unity's platform default, undoing any frame cap a scene set.
        Application.targetFrameRate = -1;
    }

    public Session Run(params string[] commands)
    {
        foreach (string c in commands) Player.Execute(c);
        return this;
    }

    /// <summary>What the commands print, from now on.</summary>
    public List<string> Said(params string[] commands)
    {
        // Counts lines first, so earlier output is left out of the result.
        int from = Lines.Count;
        Run(commands);
        return Lines.Skip(from).ToList();
    }

    /// <summary>
    /// Throws for an object that is gone, which the message box test relies on.
    /// </summary>
    public GameObject Obj(string name) => Player.Find(name);
    public T Get<T>(string name) => Obj(name).GetComponent<T>();
    /// <summary>
    /// activeSelf ignores parents, so a child of an inactive parent can still report true.
    /// </summary>
    public bool On(string name) => Obj(name).activeSelf;
}
