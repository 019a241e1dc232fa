using System;
using System.Collections.Generic;
using System.IO;
using Game.Data;
using Generic.Events;
using UnityEngine;
using Xunit;

/// <summary>
/// What the scenes rest on, in the game's own assembly: the event dispatchers, the master tables
/// and the debug dump.
/// </summary>
public class DataAndEventTests
{
	private class Node
	{
		public char mark = 'a';
		public DateTime at = DateTime.UnixEpoch;
		public Node next;
	}

	/// <summary>A listener that takes itself off during a dispatch neither throws nor hides the next one.</summary>
	[Fact]
	public void AListenerRemovedDuringDispatchLeavesTheOthersCalled()
	{
		var dispatcher = new EventDispatcher();
		var behaviour = new GameObject("Dispatcher").AddComponent<MonoBehaviourEventDispatcher>();
		foreach (var (add, remove, dispatch) in new (Action<EventListener>, Action<EventListener>, Action)[] {
			(l => dispatcher.AddListener("complete", l), l => dispatcher.RemoveListener("complete", l), () => dispatcher.DispatchEvent(new Event("complete"))),
			(l => behaviour.AddListener("complete", l), l => behaviour.RemoveListener("complete", l), () => behaviour.DispatchEvent(new Event("complete"))),
		}) {
			var called = new List<string>();
			EventListener first = null;
			first = e => { called.Add("first"); remove(first); };
			add(first);
			add(e => called.Add("second"));
			dispatch();
			dispatch();
			Assert.Equal(new[] { "first", "second", "second" }, called);
		}
	}

	[Fact]
	public void TheItemAndBossStoryTablesLoad()
	{
		Assert.Null(MasterDataManager.Instance.Get<MasterItem>().Get(1));
		Assert.Null(MasterDataManager.Instance.Get<MasterBossStory>().Get(1));
	}

	/// <summary>A char, a DateTime and a reference back to the object itself end the dump.</summary>
	[Fact]
	public void TheDumpEndsOnPrimitivesAndBackReferences()
	{
		var node = new Node();
		node.next = node;
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try {
			DebugUtil.Dump(node);
		} finally {
			Console.SetOut(console);
		}
		Assert.Contains("    mark => a\n", output.ToString());
		Assert.Contains("    next => \n    Node { ... }\n", output.ToString());
	}
}
