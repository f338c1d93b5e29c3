/*
 * Raises a well's water by one unit of y scale each second, from the level read at start up to
 * MaxWaterLevel. ResetLevel empties it.
 */
using System.Collections.Generic;
using UnityEngine;

public class WaterWell_WaterLevel : MonoBehaviour
{
    public int MaxWaterLevel = 4;

    public int currentLevel;
    // Start is called before the first frame update
    public void Start()
    {
        // The cast truncates, so a starting y scale of 1.7 counts as level 1 while the mesh keeps
        // its 1.7 scale.
        currentLevel = (int) transform.localScale.y;
        StartCoroutine(RiseWaterCoroutine());
    }
    
    private void RiseOneLevel()
    {
        if (currentLevel < MaxWaterLevel)
        {
            currentLevel++;
            this.transform.localScale += Vector3.up;
        }
    }

    public System.Collections.IEnumerator RiseWaterCoroutine()
    {
        for (int i = currentLevel; i < MaxWaterLevel; i++)
        {
            yield return new WaitForSeconds(1);
            RiseOneLevel();
        }
    }
    
    public void ResetLevel()
    {
        currentLevel = 0;
        transform.localScale = new Vector3(transform.localScale.x, 0, transform.localScale.z);
    }
}
