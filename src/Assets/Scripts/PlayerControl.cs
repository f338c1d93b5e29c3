/*
 * Turns a left click on an interactable object into that object's action timer. The object's
 * interaction runs when FinishInteract is called.
 */
using UnityEngine;

public class PlayerControl : Singleton<PlayerControl>
{
    public static GameObject ActionTimerObject;
    private InteractableObject _target;

    private void Update()
    {
        // A click is ignored while ActionTimerObject is set, so only one timer is open at a time.
        if (!Input.GetMouseButtonDown(0) || ActionTimerObject != null) return;

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out RaycastHit hit))
        {
            var target = hit.collider.GetComponent<InteractableObject>();
            if (target != null && target.canBeInteracted)
            {
                _target = target;
                _target.DisplayTimer();
            }
        }
    }

    public void FinishInteract()
    {
        // This is cleared before Interact, so the next click can open a new timer.
        ActionTimerObject = null;
        _target.Interact();
    }
}
