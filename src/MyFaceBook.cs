using UnityEngine;

/// <summary>
/// The sharing component that UIManager3D looks up on its own object. No script calls a member of
/// it.
/// </summary>
public class MyFaceBook : MonoBehaviour
{
}
