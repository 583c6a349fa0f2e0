// Stand-in for Unity's MonoBehaviour: print, Invoke and coroutines, run by the host's frame loop
// in scaled time.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message)
		{
			Host.Log(message == null ? "Null" : message.ToString());
		}

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Pending { owner = this, method = methodName, due = Host.time + time });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Pending { owner = this, method = methodName, due = Host.time + time, repeat = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Host.invokes.RemoveAll(p => p.owner == this && p.method == methodName);
		}

		/// <summary>
		/// This returns nothing, whereas Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Pending coroutine = new Host.Pending { owner = this, routine = routine };
			Host.coroutines.Add(coroutine);
			Host.Step(coroutine);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Host.Methods).Invoke(this, null));
		}

		public void StopAllCoroutines()
		{
			Host.coroutines.RemoveAll(p => p.owner == this);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
