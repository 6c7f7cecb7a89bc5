/*
 * Holds at most one event: buffering again overwrites it, and Consume returns it once and clears
 * the slot, so an empty buffer yields null.
 */
using RentaBex.WelviNor.Plugin.Domain.GameState;

public class SimultaneousTurnBuffer
{
  public IEvent BufferedEvent { get; private set; }

  public void BufferEvent(IEvent aHandledEvent)
  {
    BufferedEvent = aHandledEvent;
  }

  public IEvent Consume()
  {
    IEvent tmpHandledEvent = BufferedEvent;
    BufferedEvent = null;
    return tmpHandledEvent;
  }
}
