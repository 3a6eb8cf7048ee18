/*
 * Handles the player's collisions. While not paused, touching a "Collision"-tagged object triggers
 * one blink and game over, and entering a "finish" trigger reports the finish. The pause state
 * follows GameSystem events.
 */
using UnityEngine;

public class PlayController : MonoBehaviour
{
    GameObject CollisionGameObject;
    bool collided;
    bool isPause;
    /// <summary>
    /// These subscriptions are removed again in OnDisable, so a disabled or destroyed object is no
    /// longer reached by the static events.
    /// </summary>
    private void OnEnable()
    {
        GameSystem.OnContunieGame += GameSystem_OnContunieGame;
        GameSystem.OnPauseGame += GameSystem_OnPauseGame;
    }
    private void OnDisable()
    {
        GameSystem.OnContunieGame -= GameSystem_OnContunieGame;
        GameSystem.OnPauseGame -= GameSystem_OnPauseGame;
    }

    private void GameSystem_OnPauseGame()
    {
        isPause = true;
    }

    private void GameSystem_OnContunieGame()
    {
        isPause = false;
    }

    private void OnCollisionEnter(Collision collision)
    {
        if(!isPause)
        if (collision.gameObject.tag == "Collision")
        {
            CollisionGameObject = collision.gameObject;
            // collided latches after the first hit, so blink and game over fire only once
            // per run.
            if (!collided)
            {
                OnBlink.Instance.Blink(CollisionGameObject);
                PlayGUI.Instance.OnGameOver();
                collided = true;
            }

        }
    }
    private void OnTriggerEnter(Collider other)
    {
        // Unlike collisions, finish is not latched, so each entry into a finish trigger calls
        // OnFinish again.
        if (!isPause)
            if (other.gameObject.tag == "finish")
            {
                PlayGUI.Instance.OnFinish();
            }
    }

    void Start ()
    {
        // Camera targeting is skipped when no CamSystem instance exists.
        if (CamSystem.Instance != null)
        {
            CamSystem.Instance.Target = this.transform;
        }
    }
}
