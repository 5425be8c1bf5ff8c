/*
 * Builds the numbered answer list at startup and publishes the first instance through the static
 * field, which the save code uses to find the list. Start clones the prefab five times under the
 * parent, titles each clone 1. to 5., then sizes the resizeable rect to fit them.
 */
using UnityEngine;

using TMPro;

public class AnswerSheet : MonoBehaviour
{
    public static AnswerSheet instance;
    public GameObject answerThingyPrefab;
    public Transform answerThingiesParent;
    public RectTransform resizeable;

    private void Awake()
    {
        if (instance == null)
            instance = this;
        else
            Destroy(this);
    }


    private void Start()
    {
        Generate_AnswerSheet();
    }

    private void Generate_AnswerSheet()
    {
        var numToGenerate = 5;

        if (answerThingyPrefab != null && answerThingiesParent != null)
        {
            for(int i = 0; i < numToGenerate; i++)
            {
                var newThingy = Instantiate(answerThingyPrefab, answerThingiesParent);
                newThingy.name = answerThingyPrefab.name + string.Format("_{0}", i);

                var thingyHeaderText = newThingy.transform.Find("Text AnswerThingy Title").GetComponent<TextMeshProUGUI>();
                thingyHeaderText.text = string.Format("{0}.", (i + 1));
            }
        }

        if(resizeable != null)
        {
            var eachObjHeight = 100f;
            var spacingValue = 0f;
            // With 100 per item, zero spacing and five items, the clamp turns -1 into 0, so the
            // height becomes 500.
            var newHeight = eachObjHeight * numToGenerate + Mathf.Clamp((spacingValue * numToGenerate) - 1f, 0f, 999999f);
            resizeable.sizeDelta = new Vector2(resizeable.sizeDelta.x, newHeight);
        }
    }

    public void Quit_App()
    {
        Application.Quit();
    }
}
