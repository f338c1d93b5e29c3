/*
 * Base for clickable world objects. It outlines the object while the mouse is over it and
 * canBeInteracted is true, and passes Interact on to the subclass's _Interact override. Subclasses
 * must call this Start from their own Start, because it finds the Outline component and loads the
 * action timer prefab.
 */
using UnityEngine;

public class InteractableObject : MonoBehaviour
{
    public bool canBeInteracted;
    private Outline _outlineComponent;
    private GameObject _timerGameObject;

    protected void Start()
    {
        _outlineComponent = GetComponent<Outline>();
        _outlineComponent.enabled = false;
        _timerGameObject = Resources.Load<GameObject>("Prefabs/ActionTimer");
        if (_timerGameObject == null)
        {
            Debug.LogError("Couldn't load ActionTimer");
        }
    }

    private void OnMouseOver()
    {
        if (canBeInteracted)
        {
            _outlineComponent.enabled = true;
        }   
    }

    private void OnMouseExit()
    {
        _outlineComponent.enabled = false;
    }

    public void Interact()
    {
        _Interact();
    }

    protected virtual void _Interact()
    {
        Logger.Instance.LogError("Cannot interact with base class InteractableObject");
    }

    public void DisplayTimer(){
        GameObject.Instantiate(_timerGameObject);
    }
}
