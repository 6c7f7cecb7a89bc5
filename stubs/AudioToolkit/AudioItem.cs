// Stand-in for the Audio Toolkit plug-in's audio data (AudioCategory, AudioItem, AudioSubItem): the
// categories and items an AudioController holds, by name. Sounds are blank placeholders here: a sub-item
// has no clip data, only its play length in seconds.
using System;

[Serializable]
public class AudioSubItem
{
    public int _subItemID;
    public float ClipLength;
}

[Serializable]
public class AudioItem
{
    public enum LoopMode { NoLoop, LoopSubitem, LoopSequence }

    public string Name;
    public LoopMode Loop = LoopMode.NoLoop;
    public int loopSequenceCount;
    public float Volume = 1f;
    public AudioSubItem[] subItems = new AudioSubItem[0];
}

[Serializable]
public class AudioCategory
{
    public string Name;
    public float Volume = 1f;
    public AudioItem[] AudioItems = new AudioItem[0];
}
