/*
 * Spawns one roadside car at a time near a given point and sends it toward the player, then
 * reports which rule was broken when it hits. GenerateCar ignores calls while a car is live, and
 * the hit handler clears currentCar so the next spawn can go ahead.
 */
using UnityEngine;
using System;
using UltimateIsometricToolkit.controller;
using Assets.UltimateIsometricToolkit.Scripts.Core;

public class CarHandler : MonoBehaviour
{
    public static CarHandler Instance;
    public RoadSideCar FrontRightCar;
    public RoadSideCar BackLeftCar;

    private RoadSideCar currentCar;
    private float xOff = 10f;
    private float zOff = 0f;
    private Rules ruleBroke;

    public event Action<Rules> OnPlayerHit;


    void Awake()
    {
        Instance = this;
    }

    public void GenerateCar(Direction direction, Vector3 transform, Rules RuleBroke)
    {
        if (currentCar != null)
        {
            return;
        }





        Debug.Log("Direction : " + direction);
        ruleBroke = RuleBroke;
        // The car starts 10 units away along the travel axis and 2 to the side. For Left at (5, 0,
        // 3) it spawns at (15, 0, 5), and Right mirrors this with a flipped sprite.
        switch (direction)
        {
            case Direction.Left:
                currentCar = Instantiate(BackLeftCar);
                currentCar.GetComponent<IsoTransform>().Position = new Vector3(transform.x + xOff, 0f, transform.z + 2f);
                break;
            case Direction.Right:
                currentCar = Instantiate(FrontRightCar);
                currentCar.GetComponent<SpriteRenderer>().flipX = true;
                currentCar.GetComponent<IsoTransform>().Position = new Vector3(transform.x - xOff, 0f, transform.z - 2f);
                break;
            case Direction.Forward:
                currentCar = Instantiate(FrontRightCar);
                currentCar.GetComponent<IsoTransform>().Position = new Vector3(transform.x + 2f, 0f, transform.z - xOff);
                break;
            case Direction.Back:
                currentCar = Instantiate(BackLeftCar);
                currentCar.GetComponent<SpriteRenderer>().flipX = true;
                currentCar.GetComponent<IsoTransform>().Position = new Vector3(transform.x - 2f, 0f, transform.z + xOff);
                break;
        }

        currentCar.transform.SetParent(this.transform);
        currentCar.StartMovingTo(SimpleIsoObjectController.Instance.currentPosition, direction);
        // The handler reads ruleBroke when the hit happens, and it is only set when a car is made,
        // so it holds the rule stored for this car.
        currentCar.OnHitPlayer += () => 
        {
            Debug.Log("HIT event");
            if (OnPlayerHit != null)
                OnPlayerHit(ruleBroke);
            else
                Debug.Log("player hit NULL");
            currentCar = null;
        };
    }
}
