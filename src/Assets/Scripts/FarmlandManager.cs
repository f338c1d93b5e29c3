/*
 * Lets the player place new farmland with the F key. The first press shows a preview model that
 * follows the mouse, and a second press spawns a farmland at the mouse position. Escape cancels
 * placement.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class FarmlandManager : MonoBehaviour
{
    [SerializeField] private GameObject farmland;
    [SerializeField] private GameObject farmland_model;
    GameObject farmland_model_current;
    Camera m_Camera;

    private bool isPlacing;

    // Start is called before the first frame update
    void Start()
    {
        m_Camera = Camera.main;
        farmland_model_current = Instantiate(farmland_model);
    }

    // Update is called once per frame
    void Update()
    {
        // The preview's visibility follows the flag every frame, so setting isPlacing alone shows
        // or hides it.
        farmland_model_current.SetActive(isPlacing);

        if (!isPlacing)
        {
            if (Input.GetKeyDown(KeyCode.F))
            {
                isPlacing = true;
            }
        }

        else
        {
            if (Input.GetKeyDown(KeyCode.F))
            {
                GameObject current = Instantiate(farmland);
                current.transform.position = Utils.PlaceAtMouse();
                isPlacing = false;
                // Returns before moving the preview; the SetActive call at the top of the next
                // frame hides it.
                return;
            }
            else if(Input.GetKeyDown(KeyCode.Escape))
            {
                isPlacing = false;
            }

            farmland_model_current.transform.position = Utils.PlaceAtMouse();
        }
    }
}
