// Stand-in for the Unity engine's MonoBehaviour (outside code): the engine is not rebuilt; coroutines
// started here are stepped once a frame by the start program (run/), as the engine would.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		private readonly List<Stack<IEnumerator>> coroutines_ = new List<Stack<IEnumerator>>();

		public object StartCoroutine(IEnumerator routine)
		{
			Stack<IEnumerator> stack = new Stack<IEnumerator>();
			stack.Push(routine);
			coroutines_.Add(stack);
			StepCoroutine(stack);
			return routine;
		}

		/// <summary>
		/// Advances every running coroutine by one step; a yielded IEnumerator runs as a nested coroutine.
		/// </summary>
		public void StepCoroutines()
		{
			foreach (Stack<IEnumerator> stack in coroutines_.ToArray())
			{
				StepCoroutine(stack);
			}
			coroutines_.RemoveAll(s => s.Count == 0);
		}

		private static void StepCoroutine(Stack<IEnumerator> stack)
		{
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext())
				{
					stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				return;
			}
		}
	}
}
