/*
 * Reads a data file from StreamingAssets in a coroutine and hands it to a callback on a later
 * frame, as a StreamingAssets read does in Unity. FileType.String hands over the file's text.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class FileManager : MonoBehaviour
{
    /// <summary>
    /// 读取StreamingAssets下的文件，下一帧回调
    /// </summary>
    public void LoadFileByStreamingAssets(string fileName, FileType type, System.Action<object> callback)
    {
        StartCoroutine(LoadFile(Path.Combine(Application.streamingAssetsPath, fileName), type, callback));
    }

    private IEnumerator LoadFile(string path, FileType type, System.Action<object> callback)
    {
        yield return null;
        if (type == FileType.String)
        {
            callback(File.ReadAllText(path));
        }
    }
}
