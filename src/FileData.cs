/*
 * Pairs a storage folder kind with a file kind, each with None as zero.
 */
using UnityEngine;

public enum FolderType
{
    None,
    StreamingAssets,
    PersistentData
}
public enum FileType
{
    None,
    AudioCilp,
    String,
    Texture
}
