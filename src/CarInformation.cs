/*
 * A CarInformation holds one car object with three stats that can be read and written through get
 * and set pairs.
 */
using UnityEngine;

/// <summary>
/// One garage car with its current speed, handling and braking.
/// </summary>
public class CarInformation
{
    GameObject car;
    float speed;
    float handling;
    float braking;

    /// <summary>
    /// The values are stored as given, with no range check, and each setter replaces one stat only.
    /// </summary>
    public CarInformation(GameObject car, float speed, float handling, float braking)
    {
        this.car = car;
        this.speed = speed;
        this.handling = handling;
        this.braking = braking;
    }

    public float getSpeed()
    {
        return speed;
    }

    public void setSpeed(float speed)
    {
        this.speed = speed;
    }

    public float getHandling()
    {
        return handling;
    }

    public void setHandling(float handling)
    {
        this.handling = handling;
    }

    public float getBraking()
    {
        return braking;
    }

    public void setBraking(float braking)
    {
        this.braking = braking;
    }
}
