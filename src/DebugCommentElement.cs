/*
 * Debug entry of type Comment that only shows the attribute's title as text.
 */
using System;
using TMPro;
using UnityEngine;

public class DebugCommentElement : DebugElement
{
    [SerializeField]
    private TextMeshProUGUI CommentText;

    public override EDebugType Type => EDebugType.Comment;

    public override void Initialize()
    {
        CommentText.text = DebugAttribute.Title;
    }
}
