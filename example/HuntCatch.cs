// Scene code: the join that the engine's scene (or the creature's animation) held. While scp_173
// hunts, the scripts turn its catch trigger off; this calls scp_173_hiden.onDeadnow, once, when the
// hunting creature reaches the player.
using UnityEngine;

public class HuntCatch : MonoBehaviour
{
	public scp_173 scp;
	public scp_173_hiden caught;
	bool reached;

	void Update()
	{
		bool near = scp.kill && Vector3.Distance(scp.transform.position, scp.player.position) < 0.5f;
		if (near && !reached) caught.onDeadnow();
		reached = near;
	}
}
