/*
 * Serializable inspector entry linking a label Text and a field GameObject to a required flag and
 * a FieldType, which choose its validation and mail-body slot.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

    [Serializable]
    public class FormItem
    {
		[Header("Form field:")]
		[Tooltip("Drag a description text here")]
     public Text FieldDescription;
		[Tooltip("Drag your Inputfield here")]
     public GameObject FormField;
		[Header("Is this field required?")]
     public bool IsRequired = false;

		[Header("Field type for Validation")]
		public SpecialValidation FieldType;

        public FormItem(GameObject g,  bool v)
        {
            FormField = g;
        }

        /// <summary>
        /// Unity stores enum fields by number, so keep these explicit values when editing.
        /// </summary>
        public enum SpecialValidation { NoSpecialValidation = 0, Name = 1, Address = 2, ZIP = 3, City = 4, Phone = 5, eMail = 6, BoxChecked = 7, Message = 8, Website = 9 }
    }
