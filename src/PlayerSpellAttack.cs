using UnityEngine;

/// <summary>
/// Component with no behaviour; its Awake is empty.
/// </summary>
public class PlayerSpellAttack : MonoBehaviour
{
    private void Awake()
    {

    }
}
