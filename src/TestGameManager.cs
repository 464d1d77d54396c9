/*
 * Each frame while the right mouse button is held, casts a ray from the cursor up to 1000 units
 * and sends any hit point to the assigned player's FindPath.
 */
using UnityEngine;

[AddComponentMenu("Game/Pathfinding/TestGameManager")]
public class TestGameManager : MonoBehaviour
{
    public TestFinder m_player;

    void Start()
    {
        if (m_player != null)
        {
            m_player.isControl = true;
        }
    }

    void Update()
    {
        MyInput();
    }

    void MyInput()
    {
        if (m_player == null)
            return;

        if (Input.GetMouseButton(1))
        {
            Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 1000f))
            {
                m_player.FindPath(hit.point);
            }
        }
    }
}
