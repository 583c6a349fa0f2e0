// Stand-in for the menu camera's follow script: each LateUpdate it moves its object a part of the
// way toward target.
using UnityEngine;

public class RMCSmoothFollow : MonoBehaviour
{
	public Transform target;

	void LateUpdate()
	{
		if (target == null)
		{
			return;
		}
		Vector3 from = transform.position, to = target.position;
		float part = Time.deltaTime * 5 > 1 ? 1 : Time.deltaTime * 5;
		transform.position = new Vector3(from.x + (to.x - from.x) * part, from.y + (to.y - from.y) * part, from.z + (to.z - from.z) * part);
	}
}
