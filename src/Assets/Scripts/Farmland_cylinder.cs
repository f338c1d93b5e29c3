/*
 * Swaps a plot segment's material between wet and dry dirt; the owning Farmland calls Water or Dry
 * whenever its wet state changes.
 */
using UnityEngine;

public class Farmland_cylinder : MonoBehaviour
{
    [SerializeField] private Material dryDirtMaterial;
    [SerializeField] private Material wetDirtMaterial;
    private Renderer m_renderer;

    // Start is called before the first frame update
    void Start()
    {
        m_renderer = GetComponent<Renderer>();
    }

    public void Water()
    {
        m_renderer.material = wetDirtMaterial;
    }

    public void Dry()
    {
        m_renderer.material = dryDirtMaterial;
    }
}
