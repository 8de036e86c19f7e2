/*
 * Tapping a fruit logs its object name, which is its kind, then destroys it.
 */
using UnityEngine;

public class fruitClick : MonoBehaviour
{
    void OnMouseDown()
    {
        fruitBoost(this.gameObject.name);
        Destroy(this.gameObject);
    }

    private void fruitBoost(string fruitType)
    {
        Debug.Log("Gained the boost from: " + fruitType);
    }
}
