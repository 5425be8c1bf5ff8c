/*
 * Lets one child button be picked once: the pick disables the others and shows them red, turns the
 * chosen one green, and stores its index in choiceMade, where -1 means no pick yet.
 */
using UnityEngine;

using UnityEngine.UI;

public class OneTimeChooser : MonoBehaviour
{
    public int choiceMade = -1;
    public Button[] buttons;

    private void Awake()
    {
        // The index order of this array is what choiceMade records and what Set_Choice_Directly
        // takes, so saved values map back to the same buttons.
        buttons = GetComponentsInChildren<Button>();
    }

    public void Options_Chosen(Button chosenOne)
    {
        // Bail out if already made a choice
        if (choiceMade != -1)
            return;

        // Disable the other buttons because we're finished!
        for(int i = 0; i < buttons.Length; i ++)
        {
            var eachButton = buttons[i];

            if(eachButton != chosenOne)
            {
                eachButton.interactable = false;
                var buttonColors = eachButton.colors;
                buttonColors.disabledColor = Color.red;
                eachButton.colors = buttonColors;
            }
        }

        ColorBlock chosenColors = chosenOne.colors;
        chosenColors.normalColor = Color.green;
        chosenOne.colors = chosenColors;

        for (int i = 0; i < buttons.Length; i++)
            if (buttons[i] == chosenOne)
            {
                choiceMade = i;
                return;
            }
    }


    public void Set_Choice_Directly(int choice)
    {
        Debug.Log(choice);
        // A saved -1 skips the call and leaves every button open.
        if (choice > -1)
        {
            Options_Chosen(buttons[choice]);
        }
    }
}
