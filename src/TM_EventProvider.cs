/*
 * Holds the event currently being provided together with flags describing what should be done with
 * it; the status flags combine. Reset clears both.
 */
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor;
using UnityEngine;

public class TM_EventProvider
{
  [System.Flags]
  public enum EStatus
  {
    None = 0,
    ToInput = 1 << 0,
    ToSave = 1 << 1,
    ToHandle = 1 << 2
  }

  public IEvent CurrentEvent { get; set; }
  public EStatus CurrentStatus { get; set; }

  public TM_EventProvider()
  {
  }

  public TM_EventProvider(TM_EventProvider aSource)
  {
    Copy(aSource);
  }

  public void Copy(TM_EventProvider aSource)
  {
    // The source's event is duplicated through CreateCopy, so the two providers do not share one
    // event object; a null event stays null.
    CurrentEvent = aSource.CurrentEvent == null ? null : aSource.CurrentEvent.CreateCopy();
    CurrentStatus = aSource.CurrentStatus;
  }

  public void SetCurrentProvidedEvent(IEvent aGameStateEvent, EStatus aStatus)
  {
    CurrentEvent = aGameStateEvent;
    CurrentStatus = aStatus;
  }

  public void Reset()
  {
    CurrentEvent = null;
    CurrentStatus = EStatus.None;
  }
}
