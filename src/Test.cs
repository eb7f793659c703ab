using UnityEngine;

/// <summary>
/// Callback type that receives a mesh GameObject and a folder path string.
/// </summary>
public delegate void CreateMesh(GameObject mesh, string folderPatch);
