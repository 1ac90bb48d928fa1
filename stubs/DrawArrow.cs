// Small working replacement of the gizmo arrow helper (outside code, not here): a shaft along the
// direction and two head lines turned back from its end by the head angle about the up axis.
using UnityEngine;

public static class DrawArrow
{
	public static void ForGizmo(Vector3 pos, Vector3 direction, float arrowHeadLength, float arrowHeadAngle)
	{
		Gizmos.DrawRay(pos, direction);
		Vector3 back = -direction.normalized * arrowHeadLength;
		Gizmos.DrawRay(pos + direction, Quaternion.Euler(0, arrowHeadAngle, 0) * back);
		Gizmos.DrawRay(pos + direction, Quaternion.Euler(0, -arrowHeadAngle, 0) * back);
	}
}
