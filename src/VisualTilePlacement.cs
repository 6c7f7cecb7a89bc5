/*
 * Declares a MonoBehaviour component that holds no fields, methods or behaviour of its own.
 */
using LorvaTor;
using UnityEngine;

public class VisualTilePlacement : MonoBehaviour
{
}
