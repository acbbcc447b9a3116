/*
 * Shows one BasicCardData as a swipeable card and turns swipes into game actions. Dragging fades
 * in an overlay for the direction of the drag. Releasing past the left limit plays an exit sound,
 * raises CardSwiped and hands the card to the base swipe. Releasing a living card past the right
 * limit kills it: the data is marked dead, CardKilled is raised, and the card is redrawn with its
 * death panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SwipeableView
{
	public class UISwipeableCardBasic : UISwipeableCard<BasicCardData>
	{
		private BasicCardData m_data;

		[SerializeField]
		private Text m_name;

		[SerializeField]
		private Text m_description;

		[SerializeField]
		private Image m_avater;

		[SerializeField]
		private Text m_sex;

		[SerializeField]
		private Text m_bloodType;

		bool m_isCulprit;

		
		[SerializeField]
		private CanvasGroup grC_Kill;
		[SerializeField]
		private CanvasGroup grC_Swipe;
		
		[SerializeField]
		private GameObject m_deathPanel;
		[SerializeField]
		private Text m_evidance, m_special;


		[Header("SFX")]
		AudioSource m_AudioSource;
		[SerializeField]
		AudioClip[] m_AudioIn;
		[SerializeField]
		AudioClip[] m_AudioOut;
		[SerializeField]
		AudioClip[] m_AudioStab;

		public string Description {
			get {
				return m_description.text;
			}
			set {
				m_description.text = value;
			}
		}

		void Awake()
		{
			m_AudioSource = GetComponent<AudioSource>();
		}

		/// <summary>
		/// Dead cards show the death panel and evidence, living ones hide it and show the
		/// description; the other text field keeps its old content. Both drag overlays are reset to
		/// invisible.
		/// </summary>
		public override void UpdateContent (BasicCardData data)
		{
			m_data = data;
			m_name.text = data.Name;
			m_avater.sprite = data.Avatar;
			m_bloodType.text = data.BloodType.ToString();
			m_sex.text = data.SexType.ToString();
			m_isCulprit = data.IsCulprit;
			m_special.text = data.Special;
			if(data.IsDeath)
			{
				m_deathPanel.SetActive(true);
				m_evidance.text = data.Evidance;
			}
			else
			{
				m_deathPanel.SetActive(false);
				m_description.text = data.Description;
			}
			grC_Kill.alpha = 0;
			grC_Swipe.alpha = 0;
		}

		public override void AutoSwipeToLeft (Vector3 from)
		{
			
			// Integer Random.Range excludes the upper bound, so indices 0 to Length-1 can be
			// picked; each clip array needs at least one entry.
			AudioManager.Instance.PlayAudio("CardSound",m_AudioOut[UnityEngine.Random.Range(0,m_AudioOut.Length)]);
			EventManager.TriggerEvent(Globals.Event.CardSwiped);
			base.AutoSwipeToLeft (from);
		}

		/// <summary>
		/// Only a culprit card is passed to the base right swipe. m_data is the object given to
		/// UpdateContent, so the death flag stays on it and later right releases skip the kill
		/// branch.
		/// </summary>
		public override void AutoSwipeToRight (Vector3 from)
		{
			if(!m_data.IsDeath)
			{
				AudioManager.Instance.PlayAudio("CardSound",m_AudioStab[UnityEngine.Random.Range(0,m_AudioStab.Length)]);
				if(m_data.IsCulprit)
				{
					base.AutoSwipeToRight (from);
				}	
				
				
				m_avater.sprite = null;
				m_data.IsDeath = true;
				EventManager.TriggerEvent(Globals.Event.CardKilled,m_isCulprit);
				// Redraws with IsDeath now true, so the death panel and evidence appear.
				UpdateContent(m_data);
				EndSwipe();
			}
			else
			{
				EndSwipe();
			}
			
		}

		public override void EndSwipe ()
		{
			// A dead card released to the right is not killed again; it falls through to the left
			// check or to the base release.
			if (IsSwipedRight (cachedRect.localPosition) && !m_data.IsDeath) 
			{
			    AudioManager.Instance.PlayAudio("CardSound",m_AudioIn[UnityEngine.Random.Range(0,m_AudioIn.Length)]);
				AutoSwipeToRight (cachedRect.localPosition);
			}
			else if (IsSwipedLeft (cachedRect.localPosition)) 
			{
				AutoSwipeToLeft (cachedRect.localPosition);
			} 
			else
			{
				base.EndSwipe ();
			}
		}

		public override void SwipingToRight (float rate)
		{
			// Opacity follows the drag rate, and only one overlay shows at a time.
			grC_Kill.alpha = rate;
			grC_Swipe.alpha = 0;
		}

		public override void SwipingToLeft (float rate)
		{
			grC_Kill.alpha = 0;
			grC_Swipe.alpha = rate;
		}
	}
}
