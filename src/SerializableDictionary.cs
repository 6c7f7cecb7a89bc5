/*
 * Abstract serializable base that holds the labels and the selection flag for a dictionary
 * display.
 */
using System;

[System.Serializable]
public abstract class SerializableDictionary
{
    public bool drawSelection = false;
    public string keyName = "Key";
    public string valueName = "Value";
    public string newKeyName = "New Key";

    /// <summary>
    /// The parameter defaults match the field initializers, so omitted arguments keep the same
    /// labels.
    /// </summary>
    public SerializableDictionary( string keyName = "Key", string valueName = "Value", string newKeyName = "New Key" )
    {
        this.keyName = keyName;
        this.valueName = valueName;
        this.newKeyName = newKeyName;
    }
}
