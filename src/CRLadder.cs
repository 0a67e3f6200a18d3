using UnityEngine;

/// <summary>
/// A ladder socket on a wall. isVisible is synced through CRGameInfo and drives the renderer, as
/// CRValve does; a visible ladder can be climbed (CRLadderPlayer).
/// </summary>
public class CRLadder : MonoBehaviour
{
	public CRLadderID m_LadderID;
	public bool isVisible;

	private MeshRenderer myMeshRender;

	void Awake()
	{
		myMeshRender = GetComponent<MeshRenderer>();
	}

	void Update()
	{
		myMeshRender.enabled = isVisible;
	}
}
