using UnityEngine;

/// <summary>
/// Logs the tag of the collider under each left click.
/// </summary>
public class treeHit : MonoBehaviour
{
    public static bool checkTreeHit = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0)){
            // ScreenToWorldPoint with a zero-length ray tests only the world point under the
            // cursor.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            if(hit.collider != null){
                Debug.Log("Hit: " + hit.collider.tag);
            }
        }
    }
}
