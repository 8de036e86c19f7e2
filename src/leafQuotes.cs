/*
 * Maps a leaf's object name to the text shown when that leaf is tapped. It stores that text in the
 * static quote, which the UI reads. Names leaf0 to leaf19 each get a text built from the name. Any
 * other name gets the error text instead. The result stays in quote until the next call replaces
 * it.
 */
using UnityEngine;

public class leafQuotes : MonoBehaviour
{
    public static string quote = string.Empty;

    /// <summary>
    /// leafClick calls this with the tapped object's name before setting showLeafQuote, so the UI
    /// always draws the quote for the leaf just tapped.
    /// </summary>
    public static void leafQuotesGenerator(string leafName)
    {
        // Matching is exact and case-sensitive, so "Leaf3" or "leaf03" falls through to the
        // default case.
        switch (leafName)
        {
            case "leaf0":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf1":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf2":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf3":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf4":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf5":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf6":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf7":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf8":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf9":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf10":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf11":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf12":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf13":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf14":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf15":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf16":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf17":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf18":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            case "leaf19":
                quote = "INSERT QUOTE FOR " + leafName;
                break;
            // For example, leaf20 lands here, since leaf names come from a counter that keeps
            // rising as leaves spawn.
            default:
                quote = "ERROR: Only have 19 leaf quotes, this is :" + leafName + "!";
                break;
        }
    }
}
