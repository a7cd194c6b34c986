/*
 * Shows one ranking row with a name, a rank, a player marker and a point count that eases toward
 * its target, and animates the row in after a delay.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class CResultRankPanel : MonoBehaviour {
	[SerializeField]
	private UILabel nameLabel;
	[SerializeField]
	private UILabel pointLabel;
	[SerializeField]
	private UILabel rankLabel;
	[SerializeField]
	private UISprite youMarkSprite;
	[SerializeField]
	private GameObject effect;

	[SerializeField]
	private Transform animRoot;
	[SerializeField]
	private UIPanel panelRoot;

	public float animationDelay;

	[SerializeField]
	private int m_targetPoint;
	private int m_dispPoint = -1;

	public string userName {
		set {
			nameLabel.text = value;
		}
	}
	public int point {
		set {
			m_targetPoint = value;
		}
	}
	public int rank {
		set {
			rankLabel.text = value.ToString();
		}
	}
	public bool isPlayer {
		set {
			youMarkSprite.gameObject.SetActive(value);
		}
	}



	public void Awake(){
		effect.SetActive(false);
		panelRoot.alpha = 0f;
		panelRoot.gameObject.transform.localPosition = new Vector3(0, -60f, 0);
	}

	void Update(){
		// Points stay frozen while the panel is fully transparent, so counting starts once the
		// fade-in begins.
		if(panelRoot.alpha == 0f){
			return;
		}

		if(m_dispPoint != m_targetPoint){
			// Moves a tenth of the way toward the target each frame, using integer division. From
			// -1 toward 1000 this gives 991/10 = 99, then 1891/10 = 189. Once within 100 of the
			// target, it snaps to the target.
			m_dispPoint = (m_targetPoint + m_dispPoint*9)/10; 
			if (Mathf.Abs(m_targetPoint - m_dispPoint) < 100){
				m_dispPoint = m_targetPoint;
			}
			pointLabel.text = m_dispPoint.ToString();
		}
	}

	public void OnEnable(){
		panelRoot.alpha = 0.0f;
		StartCoroutine(Anim());
	}

	/// <summary>
	/// After animationDelay, fades the panel in over 0.25 s while y = 60·sin(2πt) − 60 rises from
	/// −60 to 0. It then snaps to full alpha and the origin and shows the effect.
	/// </summary>
	IEnumerator Anim () {
		yield return new WaitForSeconds(animationDelay);
		
		float time = 0f;
		while(time < 0.25f){
			var alpha = time * 4;
			panelRoot.alpha = alpha;
			float y = 60f * Mathf.Sin( time * 2f * Mathf.PI) - 60f;
			panelRoot.gameObject.transform.localPosition = new Vector3(0, y, 0);

			yield return null;
			time += Time.deltaTime;
		}
		panelRoot.alpha = 1;
		panelRoot.gameObject.transform.localPosition = Vector3.zero;

		effect.SetActive(true);
	}
	
}
