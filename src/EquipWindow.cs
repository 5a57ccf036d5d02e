using UnityEngine;

// Equipment window of the equipment tab (no behaviour of its own yet).
public class EquipWindow : MonoBehaviour
{
}
