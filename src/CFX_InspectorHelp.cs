/// <summary>
/// Stores a help title, text, message type and lock flag; a context-menu command clears the lock.
/// </summary>
public class CFX_InspectorHelp : UnityEngine.MonoBehaviour
{

    public bool Locked;
    public string Title;
    public string HelpText;
    public int MsgType;

    [UnityEngine.ContextMenu("Unlock editing")]
    void Unlock()
    {
        Locked = false;
    }

}
