/*
 * Runs a timing minigame: a cursor slides from a start point toward an end point, and the player
 * presses Space to stop it. Stopping while the cursor's collider bounds overlap any winning
 * object's bounds finishes at once, and reaching the end also finishes at once. A miss finishes
 * after a penalty delay. Finishing calls PlayerControl's FinishInteract and destroys the timer one
 * second later.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActionTimer : MonoBehaviour
{
    public List<GameObject> winningObjects;
    
    public GameObject cursorObject;

    [SerializeField]
    private int timePenaltyIfFailed;
    
    [SerializeField]
    private float cursorSpeed;

    [SerializeField]
    private Transform startPos;
    
    [SerializeField]
    private Transform endPos;

    /// <summary>
    /// Cleared by the first Space press or by reaching the end, so the result is decided only once
    /// per timer.
    /// </summary>
    private bool advancing = true;
    
    void Start()
    {
        PlayerControl.ActionTimerObject = gameObject;
        cursorObject.SetActive(true);
        cursorObject.transform.localPosition = startPos.localPosition;
        // The position is set only here, so the timer stays where the player was when it spawned.
        transform.position = PlayerControl.Instance.transform.position + new Vector3(-4.5f, 2.11f, 0);
        transform.rotation = Quaternion.Euler(0, 0, 0);
    }
    
    // Update is called once per frame
    void Update()
    {
        // Reset every frame, not only in Start, so any rotation applied between frames is undone.
        transform.rotation = Quaternion.Euler(0, 0, 0);
        if(advancing)
        {   
            cursorObject.transform.localPosition = Vector3.MoveTowards(cursorObject.transform.localPosition, endPos.localPosition, cursorSpeed * Time.deltaTime);
        }
        if(advancing && Input.GetKeyDown(KeyCode.Space))
        {
            advancing = false;
            bool success = false;
            Bounds bounds = cursorObject.GetComponent<MeshCollider>().bounds;
            for(var i = 0; i < winningObjects.Count; i++)
            {
                var col = winningObjects[i].GetComponent<MeshCollider>();
                if(bounds.Intersects(col.bounds))
                {
                    success = true;
                    break;
                }
            }
            if(success)
            {
                Invoke("Finish", 0);
            }
            else
            {
                // Invoke delays are in seconds, so a timePenaltyIfFailed of 3 holds the player for
                // 3 seconds before Finish runs.
                Invoke("Finish", timePenaltyIfFailed);
            }
        }
        if(advancing && cursorObject.transform.localPosition == endPos.localPosition)
        {
            advancing = false;
            Invoke("Finish", 0);
        }
    }
    
    private void Finish()
    {
        PlayerControl.Instance.FinishInteract();
        Destroy(gameObject, 1f);
    }
}
