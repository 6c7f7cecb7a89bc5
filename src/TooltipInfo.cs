/*
 * Serializable tooltip data holding title and description localization ids; each subclass tags the
 * standard project, milestone or award its entry describes.
 */
using System;
using UnityEngine;

[Serializable]
public abstract class TooltipInfo
{
	public string TitleLocId;
	public string DescriptionLocId;
}

[Serializable]
public class StandardProjectTooltipInfo : TooltipInfo
{
	public EStandardProject StandardProjectType;
}

[Serializable]
public class MilestoneTooltipInfo : TooltipInfo
{
	public EMilestoneType MilestoneType;
}

[Serializable]
public class AwardTooltipInfo : TooltipInfo
{
	public EAwardType AwardType;
}
