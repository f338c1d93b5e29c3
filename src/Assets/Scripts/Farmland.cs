/*
 * Runs one crop plot through a cycle of planting wheat, watering, growing and harvesting. One
 * interaction can water a dry plot, plant an empty one and harvest a ripe one, checked in that
 * order. Growth starts once the plot is planted and wet. Update then scales every seed up until it
 * is near size 1, which marks the crop ripe and dries the plot. Animals that overlap a ripe plot
 * call TrampleOn, which clears it with no yield.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Farmland : InteractableObject
{
    [SerializeField]
    private float growingSpeed = 0.2f;
    List<GameObject> seeds = new List<GameObject>();

    [SerializeField]
    private List<Transform> seedsTransform;

    /// <summary>
    /// The setter repaints the child cylinders, so writes must go through this property rather than
    /// the backing field.
    /// </summary>
    private bool IsWet
    {
        get => _isWet;
        set
        {
            _isWet = value;
            UpdateCylinders();
        }
    }
    
    private bool _isEmpty = true;
    private float _currentSize;
    private float _maxSize;

    private SeedsType _seedType;

    private Farmland_cylinder[] _cylinders;
    private bool _isWet;
    private bool _canBeHarvested;
    private Camera _camera;
    private float _gridSize;
    private LayerMask _terrainMask;

    /// <summary>
    /// Holds every plot that has run Start; animals read it to test for trampling.
    /// </summary>
    public static List<Farmland> All = new List<Farmland>();
    private bool _seedsCanGrow;

    public void Start()
    {
        base.Start();
        All.Add(this);
        _cylinders = GetComponentsInChildren<Farmland_cylinder>();
        canBeInteracted = true;

        _terrainMask = LayerMask.GetMask("Terrain");

        _camera = Camera.main;
        
        var meshes = GetComponentsInChildren<MeshRenderer>();

        foreach (var mesh in meshes)
        {
            if(mesh.gameObject.name == "Floor")
            {
                _gridSize = mesh.bounds.size.x;
                break;
            }
        }
    }

    private void Update()
    {
        // The outline shows only when interacting would do something: harvest a ripe crop, water a
        // dry plot with water in stock, or plant an empty plot with wheat in stock.
        if (_canBeHarvested || !IsWet && InventoryManager.Instance.HasItem(Item.Water) || _isEmpty && InventoryManager.Instance.HasItem(Item.Wheat))
        {
            canBeInteracted = true;
        }
        else
        {
            canBeInteracted = false;
        }

        if (!_isEmpty && IsWet && !_seedsCanGrow)
        {
            _seedsCanGrow = true;
        }
        
        if (_seedsCanGrow)
        {
            SetScale(_currentSize + growingSpeed * Time.deltaTime);
        }
    }

    private void Water()
    {
        IsWet = true;
        InventoryManager.Instance.RemoveItem(Item.Water);
    }
    
    private void PutSeeds()
    {
        var prefab = Resources.Load<GameObject>("Prefabs/Seeds/Wheat/Wheat");

        foreach (var seedTransform in seedsTransform)
        {
            var seed = Instantiate(prefab, gameObject.transform, true);
            seed.transform.localPosition = seedTransform.localPosition;
            var scale = seedTransform.localScale;
            seed.transform.localScale = scale;
            // Each seed overwrites this value, so growth starts from the last seed position's x
            // scale.
            _currentSize = scale.x;

            seeds.Add(seed);
        }
        _seedType = SeedsType.Wheat;
        _isEmpty = false;
        InventoryManager.Instance.RemoveItem(Item.Wheat);
    }

    private void Harvest()
    {
        foreach (var t in seeds)
        {
            Destroy(t);
        }

        seeds.Clear();
        if(_seedType == SeedsType.Wheat) InventoryManager.Instance.AddItem(Item.Wheat);
        else
        {
            Debug.LogError("Not implemented error");
        }

        _isEmpty = true;
        _canBeHarvested = false;
    }
    
    protected override void _Interact()
    {
        if (!IsWet && InventoryManager.Instance.HasItem(Item.Water))
        {
            Water();
        }

        if (_isEmpty && InventoryManager.Instance.HasItem(Item.Wheat))
        {
            PutSeeds();
        }
        
        if (_canBeHarvested)
        {
            Harvest();
        }
    }
    
    private void UpdateCylinders()
    {
        foreach (var cyl in _cylinders)
        {
            if (IsWet)
            {
                cyl.Water();
            }
            else
            {
                cyl.Dry();
            }
        }
    }
    
    public void TrampleOn()
    {
        if (!_canBeHarvested) return;
        Logger.Instance.LogInfo("Oh no! A cow has trampled over your crop! You lost your wheat!");
        foreach (var t in seeds)
        {
            GameObject.Destroy(t);
        }

        seeds.Clear();
        _isEmpty = true;
        _canBeHarvested = false;
    }

    private void SetScale(float scale)
    {
        _currentSize = scale;
        foreach (var seed in seeds)
        {
            seed.transform.localScale = new Vector3(scale, scale, scale);
            // A seed is ripe when its scale is within 0.1 of 1. A seed starting at 0.2 with
            // growingSpeed 0.2 reaches 0.9 after about 3.5 seconds.
            if (Math.Abs(seed.transform.localScale.x - 1) < 0.1)
            {
                _seedsCanGrow = false;
                _canBeHarvested = true;
                // Drying here means the next crop must be watered again before it grows.
                IsWet = false;
            }
        }
    }
}
