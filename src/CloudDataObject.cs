using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

/// <summary>
/// One cloud-save entry spread over Play Games slots, registered in dataObjectsMap under its slots
/// joined by ",". It hands its CloudDataListener the answers of the cloud-save calls for its slots.
/// </summary>
public class CloudDataObject : OnStateLoadedListener
{
    public static Dictionary<string, CloudDataObject> dataObjectsMap = new Dictionary<string, CloudDataObject>();

    private readonly List<int> slots;
    private readonly CloudDataListener listener = new CloudDataListener();

    public CloudDataObject(List<int> slots)
    {
        this.slots = slots;
        dataObjectsMap[string.Join(",", slots)] = this;
    }

    public void save(byte[] data)
    {
        foreach (int slot in slots)
        {
            PlayGamesPlatform.Instance.UpdateState(slot, data, this);
        }
    }

    public void load()
    {
        foreach (int slot in slots)
        {
            PlayGamesPlatform.Instance.LoadState(slot, this);
        }
    }

    public void OnStateLoaded(bool success, int slot, byte[] data)
    {
        listener.OnStateLoaded(success, slot, data);
    }

    public byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData)
    {
        return listener.OnStateConflict(slot, localData, serverData);
    }

    public void OnStateSaved(bool success, int slot)
    {
        listener.OnStateSaved(success, slot);
    }
}
