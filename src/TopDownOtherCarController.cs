/*
 * Moves a non-player car along its local y axis while started and handles the player hitting it.
 * StartCar and StopCar switch movement and the tail lights, and Reset returns an ambulance to a
 * fixed spot. A collision with the player reports this car's rule as broken, resets the related
 * traffic through the level controller and hides this car.
 */
using UnityEngine;

public class TopDownOtherCarController : MonoBehaviour
{
    Vector3 startPos;
    bool canMove;
    public bool MovingDown;
    public float speed;
    public Rules rule;
    public int arg;
    public GameObject TailLights;
    float ambulancePos = 153;

    // Use this for initialization
    void OnEnable()
    {
        // An ambulance always restarts from the fixed local point (-0.6, ambulancePos), while
        // other cars remember wherever they stand when enabled.
        startPos = rule == Rules.Ambulance ? new Vector3(-0.6f, ambulancePos, 0f) : transform.localPosition;
        // A down-moving car drives toward -y, however often it is enabled.
        speed = MovingDown ? -Mathf.Abs(speed) : Mathf.Abs(speed);
    }

    // Update is called once per frame
    void Update()
    {
        if (canMove)
        {
            transform.localPosition += new Vector3(0f, speed, 0f) * Time.deltaTime;

            if (rule == Rules.Highway)
            {
                // A highway car stops and switches itself off once it passes local y 278.
                if (transform.localPosition.y > 278f)
                {
                    StopCar();
                    this.gameObject.SetActive(false);
                }
            }
        }
    }

    public void StartCar()
    {
        this.gameObject.SetActive(true);
        startPos = rule == Rules.Ambulance ? new Vector3(-0.6f, ambulancePos, 0f) : transform.localPosition;
        canMove = true;
        if (TailLights != null)
        {
            TailLights.SetActive(false);
        }
    }

    public void StopCar()
    {
        canMove = false;
        if (TailLights != null)
        {
            TailLights.SetActive(true);
        }
    }

    public void Reset()
    {
        if (rule == Rules.Ambulance)
        {
            transform.localPosition = startPos;
        }
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.CompareTag("Player"))
        {
            AudioHandler.Instance.PlayCrashSound();
            TopDownUIController.Instance.OnRuleBreak(rule);
            StopCar();
            Reset();

            // arg picks which other traffic to reset: 1 resets the bridge car, and 2 resets the
            // slow and highway cars.
            if (arg == 1)
            {
                TopDownCarLevelController.Instance.ResetBridgeCar();
            }
            else if (arg == 2)
            {
                TopDownCarLevelController.Instance.ResetSlowCar();
                TopDownCarLevelController.Instance.ResetHighwayCar();
            }

            this.gameObject.SetActive(false);
            if (rule == Rules.Highway)
            {
                // After a highway crash the player's respawn point is set to y 166.5 and the
                // player car is reset.
                TopDownCarLevelController.Instance.UpdateLastResetPos(166.5f);
                TopDownCarLevelController.Instance.ResetCar(false);
            }
        }

        // This check runs for any collider, the player included, and a RuleController with the
        // same rule as this car halts it.
        RuleController controller = c.gameObject.GetComponent<RuleController>();
        if (controller != null && controller.Rule == rule)
        {
            StopCar();
        }
    }
}
