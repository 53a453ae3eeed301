using UnityEngine;

/// <summary>
/// The rewarded-video holder that AdBuddiz refers to; nothing is called on it.
/// </summary>
public class VideoPlay : MonoBehaviour
{
}
