// Stand-in for the QuickOutline asset's Outline: nothing is drawn; `enabled` says whether its object is outlined.
public class Outline : UnityEngine.MonoBehaviour
{
}
