/*
 * Runs a list of IInitialize items in one of two modes. In waiting mode it starts one item at a
 * time and waits for each dispatcher's "complete" event before the next, then dispatches its own
 * "complete" after the last. In the other mode it initializes all items at once and does not wait.
 * An item's "error" is re-dispatched as the cue's own error event.
 */
using System.Collections.Generic;
using System.Timers;
using Generic.Events;

/// <summary>
/// Initialize cue.
/// </summary>
public class InitializeCue : EventDispatcher {

  private List<IInitialize> list;
  private IInitialize current;
  private int index;
  private bool completeWait;

  public InitializeCue(bool completeWait = true) {
    this.completeWait = completeWait;
    this.list = new List<IInitialize>();
  }

  public void Add(IInitialize value) {
    this.list.Add(value);
  }

  public void Remove(IInitialize value) {
    this.list.Remove(value);
  }

  public void Start() {
    if (completeWait) {
      index = 0;
      ExecuteNext();
    } else {
      // Without waiting, items are initialized in list order and the cue never dispatches
      // "complete".
      for(int i = 0, size = this.list.Count; i < size; i++) {
        this.list[i].Initialize();
      }
    }
  }

  void OnTimer(object sender, ElapsedEventArgs e)
  {
    DispatchEvent(new ErrorEvent("error", "InitializeCue TimeOut"));
  }

  void ExecuteNext()
  {
    // An empty list, or the end of the list, completes at once.
    if(this.list.Count <= index)
    {
      Complete();
      return;
    }

    this.current = this.list[index];
    IEventDispatcher dispatcher = this.current as IEventDispatcher;
    if (dispatcher != null) {
      // Listeners are added before Initialize, so a complete event fired during Initialize is
      // still caught.
      dispatcher.AddListener("complete", OnComplete);
      dispatcher.AddListener("error", OnError);
      this.current.Initialize();
    } else {
      this.current.Initialize();
      // An item that can't dispatch counts as done as soon as Initialize returns, so a run of such
      // items advances through nested calls.
      OnComplete();
    }
  }

  void OnComplete(IEvent e = null)
  {
    this.index++;
    if (this.current is IEventDispatcher) {
      IEventDispatcher dispatcher = this.current as IEventDispatcher;
      dispatcher.RemoveListener("complete", OnComplete);
      dispatcher.RemoveListener("error", OnError);
    }
    ExecuteNext();
  }

  void OnError(IEvent e)
  {
    // index is not advanced, so the sequence stops at the failing item.
    DispatchEvent(new ErrorEvent("error", "InitializeCue.OnError"));
  }

  void Complete()
  {
    foreach (IInitialize init in list) {
      IEventDispatcher dispatcher = init as IEventDispatcher;
      if (dispatcher != null) {
        dispatcher.RemoveListener("complete", OnComplete);
        dispatcher.RemoveListener("error", OnError);
      }
    }

    DispatchEvent(new Event("complete"));
  }
}
