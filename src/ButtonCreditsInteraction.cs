/*
 * Button handlers for the credits screen. A click turns on 2D physics for the button and spins it
 * with torque. Another handler opens a fixed web page. The return handler fades the screen and
 * loads the menu scene only once the fade finishes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonCreditsInteraction : MonoBehaviour
{
    
    private Rigidbody2D m_rigidbody2D;
    [SerializeField]
    private RectTransform m_Border;
    private int counter;

    private string m_url = "https://eltano.itch.io/";


    private void Awake()
    {
        m_rigidbody2D = GetComponent<Rigidbody2D>();
    }

    public void OnClicked()
    {
        // The body takes part in physics only from this click on, so the torque below has an
        // effect.
        m_rigidbody2D.simulated = true;
        m_rigidbody2D.AddTorque(180f);
    }


    public void OnEltanoLinkClicked()
    {
        Application.OpenURL(m_url);
    }


    public void ReturnButton()
    {

        ScreenFader.Instance.FadeIn(delegate ()
        {
            SceneManager.LoadScene("scn_Menu");

        });

    }
}
