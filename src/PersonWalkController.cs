using UnityEngine;

/// <summary>
/// A walker in the top-down game (school children, zebra crossers): once started it walks along x.
/// </summary>
public class PersonWalkController : MonoBehaviour
{
    public float speed = 1f;
    Vector3 startPos;
    bool isWalking;

    void Awake()
    {
        startPos = transform.localPosition;
    }

    void Update()
    {
        if (isWalking)
        {
            transform.localPosition += new Vector3(speed, 0f, 0f) * Time.deltaTime;
        }
    }

    public void StartWalking()
    {
        isWalking = true;
    }

    public void Reset()
    {
        isWalking = false;
        transform.localPosition = startPos;
    }
}
