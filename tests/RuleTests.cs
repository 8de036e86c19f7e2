/*
 * Checks that turning a leaf position into text and back returns the same vector even when the
 * thread culture uses a comma decimal separator.
 */
using System.Globalization;
using System.Threading;
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void LeafPositionTextGivesBackTheSameVectorInAnyCulture()
    {
        CultureInfo before = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Vector3 back = LeafFunctionality.Vector3FromString(LeafFunctionality.Vector3ToString(new Vector3(1.5f, -2.25f, 0.125f)));
            Assert.Equal((1.5f, -2.25f, 0.125f), (back.x, back.y, back.z));
        }
        finally
        {
            // Restores the previous culture so later tests on this thread are unaffected.
            Thread.CurrentThread.CurrentCulture = before;
        }
    }
}
