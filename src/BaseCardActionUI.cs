/*
 * Base for every card-action widget; subclasses draw one action.
 */
using UnityEngine;
public abstract class BaseCardActionUI : MonoBehaviour
{
    public abstract void ConfigureCardActionUI(TM_CardAction cardAction);
}
