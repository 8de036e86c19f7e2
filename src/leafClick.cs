using UnityEngine;

public class leafClick : MonoBehaviour
{
    //you want to show a window if hit on any leaf... 
    void OnMouseDown()
    {
        // The leaf's name, such as "leaf3", selects the quote shown.
        leafQuotes.leafQuotesGenerator(this.gameObject.name);
        UIManagerScript.showLeafQuote = true;
    }
}
