/// <summary>
/// Void callback type that takes the SkeletonRenderer whose bones are being updated.
/// </summary>
public delegate void UpdateBonesDelegate (SkeletonRenderer skeletonRenderer);
