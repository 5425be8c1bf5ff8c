/*
 * Holds each answer item's choice as a string so JsonUtility can serialize the list, copying
 * choices out of the answer choosers and back into them.
 */
using System.Collections.Generic;
using UnityEngine;

using System;

public class SaveData : MonoBehaviour
{
    [Header("Dynamics - Data")]
    public List<string> choices = new List<string>();

    public void Update_Data()
    {
        choices = new List<string>();

        if (AnswerSheet.instance && AnswerSheet.instance.answerThingiesParent != null)
        {
            var choosers = AnswerSheet.instance.answerThingiesParent.GetComponentsInChildren<OneTimeChooser>();
            
            foreach(var eachChooser in choosers)
            {
                choices.Add(eachChooser.choiceMade.ToString());
            }
        }
    }

    public void Apply_Data_To_Game()
    {
        if (AnswerSheet.instance && AnswerSheet.instance.answerThingiesParent != null)
        {
            var choosers = AnswerSheet.instance.answerThingiesParent.GetComponentsInChildren<OneTimeChooser>();

            Debug.Log(string.Format("OTC length: {0} ; Choices: {1}", choosers.Length, this.choices.Count));

            // Both methods walk the choosers in the same hierarchy order, and the clamp applies
            // only as many as both sides have, so 7 saved entries and 5 choosers apply 5. Each
            // entry must parse as an int, since Int32.Parse throws otherwise.
            for (int i = 0; i < Mathf.Clamp(choices.Count, 0, choosers.Length); i++)
            {
                choosers[i].Set_Choice_Directly(Int32.Parse(choices[i]));
            }
        }
    }
}
