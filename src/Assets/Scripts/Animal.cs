/*
 * Drives a wandering animal that walks to a random nearby point after each random wait, sometimes
 * heading toward the player, and tramples any farmland it overlaps. Once the sword is owned it
 * becomes interactable. Each hit removes one health and flashes a hurt material. The hit that
 * brings health to zero adds meat, gives leather half the time, and destroys the animal. Update
 * restarts the behaviour coroutine whenever its flag shows the last cycle has ended.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

public class Animal : InteractableObject
{
    private NavMeshAgent _agent;
    /// <summary>
    /// True while a wait-and-move cycle runs; Update reads it so that cycles never overlap.
    /// </summary>
    private bool _behaviourCoroutineActive;
    
    [SerializeField]
    private int health;
    [SerializeField]
    private Material hurtMaterial;
    private bool _hurtCoroutineActive;
    
    [SerializeField]private float radius;
    [SerializeField]private float minTimeWait;
    [SerializeField]private float maxTimeWait;
    
    public void Start()
    {
        base.Start();
        _agent = GetComponent<NavMeshAgent>();
        StartCoroutine(BehaviourCoroutine());
    }

    // Update is called once per frame
    void Update()
    {
        // Starts the next cycle as soon as the previous one has set its destination, so the animal
        // keeps wandering.
        if(!_behaviourCoroutineActive) StartCoroutine(BehaviourCoroutine());

        var farm = IsWalkingOnFarmland();
        if(farm != null)
        {
            farm.TrampleOn();
        }

        if (!canBeInteracted && InventoryManager.Instance.keyItems.Contains(KeyItem.Sword))
        {
            canBeInteracted = true;
        }

        // This comes after the sword check, so the flash blocks interaction for its whole length
        // even though that check turns interaction back on each frame.
        if (_hurtCoroutineActive)
        {
            canBeInteracted = false;
        }
    }

    protected override void _Interact()
    {
        if (InventoryManager.Instance.keyItems.Contains(KeyItem.Sword))
        {
            Attack();
        }
    }

    private void Attack()
    {
        health--;
        if(health == 0)
        {
            Kill();
        }
        else
        {
            StartCoroutine(HurtAnimation());
        }
    }

    private void Kill()
    {
        InventoryManager.Instance.AddItem(Item.Meat, 1);
        // Range with int bounds excludes the maximum, so the result is 0 or 1 and leather drops
        // half the time.
        if (UnityEngine.Random.Range(0, 2) == 1)
        {
            InventoryManager.Instance.AddItem(Item.Leather, 1);
        }
        Destroy(gameObject);
    }

    private IEnumerator HurtAnimation()
    {
       //feedback
        _hurtCoroutineActive = true;
        Renderer[] rend = GetComponentsInChildren<Renderer>();

        // Only the first renderer's material is saved, and that one material is put back on every
        // renderer after the flashes.
        Material m = rend[0].material;
        foreach(Renderer r in rend)
        {
            r.material = hurtMaterial;
        }
        yield return new WaitForSeconds(0.2f);
        foreach(Renderer r in rend)
        {
            r.material = m;
        }
        yield return new WaitForSeconds(0.2f);
        foreach(Renderer r in rend)
        {
            r.material = hurtMaterial;
        }
        yield return new WaitForSeconds(0.2f);
        foreach(Renderer r in rend)
        {
            r.material = m;
        }
        _hurtCoroutineActive = false;
    }

    private IEnumerator BehaviourCoroutine()
    {
        _behaviourCoroutineActive = true;
        yield return new WaitForSeconds(UnityEngine.Random.Range(minTimeWait, maxTimeWait));
        _agent.SetDestination(GetRandomClosePosition());
        _behaviourCoroutineActive = false;
    }

    private Vector3 GetRandomClosePosition()
    {
        // About one call in five returns a point radius units straight toward the player;
        // otherwise it picks a point within radius on the horizontal plane.
        if (UnityEngine.Random.Range(0f,1f) < 0.2f)
        {
            Vector3 dir = PlayerControl.Instance.transform.position - transform.position;
            dir = dir.normalized * radius;
            return transform.position + dir;
        }

        var r = UnityEngine.Random.insideUnitCircle * radius;
        Vector3 newPos = new Vector3(r.x,0, r.y);

        return transform.position + newPos;
    }
    
    private Farmland IsWalkingOnFarmland()
    {
        Bounds bounds = GetComponent<Collider>().bounds;
        Utils.DrawBounds(bounds, 0f);
        foreach(var farm in Farmland.All)
        {
            Utils.DrawBounds(farm.GetComponent<Collider>().bounds, 0f);
            if(farm.GetComponent<Collider>().bounds.Intersects(bounds))
            {
                return farm;
            }
        }

        return null;
    }
}
