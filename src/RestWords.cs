/*
 * Shows the characters left in the input, characterLimit minus current length, formatted through
 * Text00546 into the label.
 */
using UnityEngine;


public class RestWords : MonoBehaviour
{
    public UILabel label = null;
    public UIInput input = null;
    

    public void OnChange()
    {
        if (label == null || input == null)
        {
            return;
        }
        label.text = string.Format(MLString.Text00546, input.characterLimit - input.value.Length);
    }
    
}
