/*
 * Maps each ETagType to a sprite and a localization id through a serialized list, searched
 * linearly for the first entry of the requested type.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardTagElementDataSet : ScriptableObject
{
	[SerializeField] private List<TagElementDataSet> m_TagElementDataSets;

	public Sprite GetTagSpriteByTagType(ETagType aTagType)
	{
		TagElementDataSet tagElement = m_TagElementDataSets.Find(x => x.TagType == aTagType);
		// An unlisted tag type yields null rather than throwing.
		if (tagElement == null)
			return null;

		return tagElement.TagSprite;
	}

	public string GetTagNameLocIdByTagType(ETagType aTagType)
	{
		TagElementDataSet tagElement = m_TagElementDataSets.Find(x => x.TagType == aTagType);
		if (tagElement == null)
			return null;

		return tagElement.TagNameLocId;
	}
}

[System.Serializable]
public class TagElementDataSet
{
	public ETagType TagType;
	public Sprite TagSprite;
	public string TagNameLocId;
}
