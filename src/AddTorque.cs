/*
 * Drives a car through four WheelColliders. Gas, GasStop, Brake and BrakeStop set boxed 0/1 flags,
 * and Update reads those flags every frame to apply motor torque, brake torque or a coasting
 * brake. raceStarted loads the saved engine, brake and suspension levels from PlayerPrefs into
 * engineTorqueVal, brakesVal and the colliders' springs, so these upgrades take effect only after
 * it runs. Start must run before raceStarted, because setTorque compares car.name with the player
 * name that Start reads. The flags are stored as object and compared with
 * RuntimeServices.EqualityOperator rather than ==.
 */
using System;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class AddTorque: MonoBehaviour
{

    public WheelCollider wheelColliderRightRear; //Reference Wheel Collider object.
    public WheelCollider wheelColliderLeftRear;//Reference Wheel Collider object.

    public WheelCollider wheelColliderLeft; //Reference Wheel Collider object.
    public WheelCollider wheelColliderRight; //Reference Wheel Collider object.

    public Transform wheelMesh1;
    public Transform wheelMesh2;
    public Transform wheelMesh3;
    public Transform wheelMesh4;

    public GameObject menu;

    public AudioSource carAudioSource;
    public GameObject car;

    object rotationy;
    /// <summary>
    /// Set to 1 by Gas and to 0 by GasStop. Update checks it before breaks, so when both are 1 the
    /// car accelerates.
    /// </summary>
    object gas;
    object breaks;
    object showUI;
    /// <summary>
    /// Multiplier on the base torque of 110. It stays 1 until setTorque runs.
    /// </summary>
    float engineTorqueVal = 1;
    /// <summary>
    /// Rear brake torque while braking. It is 50 until setBrakes replaces it with a value from 350
    /// to 4000.
    /// </summary>
    float brakesVal = 50;
    float GuiScaleX = Screen.width / 100f;
    float GuiScaleY = Screen.height / 100f;
    int isPlayingSound;

    string humanPlayerName;
    


    public virtual void Start()
    {
        // Read once here. setTorque compares car.name against it to tell the player's car from
        // opponents.
        humanPlayerName = PlayerPrefs.GetString("HumanPlayerName");

        showUI = 0;
        gas = 0;
        breaks = 0;
    }

    public virtual void Awake()
    {
        // Looked up by name, so this is null if no object named menu exists.
        menu = GameObject.Find("menu");
    }

    public virtual void OnGUI()
    {

        if (RuntimeServices.EqualityOperator(showUI, 0))
        {
        }
    }

    public virtual void Brake()
    {//Replace this for specific mobile Input config
        breaks = 1;
    }

    public virtual void BrakeStop()
    {//Replace this for specific mobile Input config
        breaks = 0;
    }

    public virtual void Gas()
    {//Replace this for specific mobile Input config
        gas = 1;
    }

    public virtual void GasStop()
    {//Replace this for specific mobile Input config
        gas = 0;
    }

    public virtual void Update()
    {

        // Set every frame to a point 0.2 below the rigidbody origin in local space, which lowers
        // the centre of mass.
        car.rigidbody.centerOfMass = new Vector3(0, -0.2f, 0);

        
        // Accelerating: release all brakes and raise each wheel's motor torque to 110 *
        // engineTorqueVal. For example, engine level 2 gives 110 * 1.45 = 159.5.
        if (RuntimeServices.EqualityOperator(gas, 1))
        {
            wheelColliderLeft.brakeTorque = 0;
            wheelColliderRight.brakeTorque = 0;

            wheelColliderRightRear.brakeTorque = 0;
            wheelColliderLeftRear.brakeTorque = 0;

            float torqueAmount = 110 * engineTorqueVal;

            // Torque is only raised here, never lowered, so a wheel already at or above the target
            // keeps its value.
            if (!(wheelColliderLeft.motorTorque >= torqueAmount))
            {
                wheelColliderLeft.motorTorque = torqueAmount;
            }

            if (!(wheelColliderRight.motorTorque >= torqueAmount))
            {
                wheelColliderRight.motorTorque = torqueAmount;
            }

            if (!(wheelColliderRightRear.motorTorque >= torqueAmount))
            {
                wheelColliderRightRear.motorTorque = torqueAmount;
            }

            if (!(wheelColliderLeftRear.motorTorque >= torqueAmount))
            {
                wheelColliderLeftRear.motorTorque = torqueAmount;
            }

            // When velocity along the world z axis exceeds 30, wheelColliderLeft and
            // wheelColliderRight lose drive while the rear two keep theirs. Speed along other axes
            // is not checked.
            if (!(car.rigidbody.velocity.z <= 30))
            {
                wheelColliderRight.motorTorque = 0;
                wheelColliderLeft.motorTorque = 0;
            }
        }
        else if (RuntimeServices.EqualityOperator(breaks, 0) && RuntimeServices.EqualityOperator(gas, 0))
        {

            // Coasting, with neither flag set: stop the car's audio, hold the rear wheels with a
            // fixed brake torque of 80 and cut drive on all four wheels.
            if (car.audio.isPlaying)
                car.audio.Stop();

            wheelColliderRightRear.brakeTorque = 80;
            wheelColliderLeftRear.brakeTorque = 80;

            wheelColliderRight.motorTorque = 0;
            wheelColliderLeft.motorTorque = 0;
            wheelColliderRightRear.motorTorque = 0;
            wheelColliderLeftRear.motorTorque = 0;

        }
        else if (RuntimeServices.EqualityOperator(breaks, 1))
        {
            // Braking: the rear wheels get brakesVal and the two other wheels lose drive. Rear
            // motor torque is left as it was.
            if (car.audio.isPlaying)
                car.audio.Stop();

            wheelColliderRightRear.brakeTorque = brakesVal;
            wheelColliderLeftRear.brakeTorque = brakesVal;

            wheelColliderRight.motorTorque = 0;
            wheelColliderLeft.motorTorque = 0;
        }
    }

    /// <summary>
    /// Called at race start to show UI and apply upgrades. Each set method reads its own
    /// PlayerPrefs key, so their order among themselves does not change the result.
    /// </summary>
    public virtual void raceStarted()
    {
        showUI = 1;

        setTorque();
        setBrakes();
        setSuspension();
        setWheel();
    }

    /// <summary>
    /// raceOver and pause clear showUI and resume sets it back. OnGUI is the only reader.
    /// </summary>
    public virtual void raceOver()
    {
        showUI = 0;
    }

    public virtual void pause()
    {
        showUI = 0;
    }

    public virtual void resume()
    {
        showUI = 1;
    }

    public virtual void setTorque()
    {
        

        object engineSetValue = null;
        // An opponent's car, named other than the stored player name, reads its own "OpoTorque"
        // key; the player's car reads the garage's engine level.
        if(car.name != humanPlayerName)
            engineSetValue = PlayerPrefs.GetInt("OpoTorque" + car.name);
        else
            engineSetValue = PlayerPrefs.GetInt("PlayerSetEngine");

        // PlayerPrefs.GetInt returns 0 for a missing key, so an unset level maps to 1. Values
        // outside 0 to 4 leave engineTorqueVal at its previous value.
        if (RuntimeServices.EqualityOperator(engineSetValue, 0))
            engineTorqueVal = 1;

        if (RuntimeServices.EqualityOperator(engineSetValue, 1))
            engineTorqueVal = 1.12f;

        if (RuntimeServices.EqualityOperator(engineSetValue, 2))
            engineTorqueVal = 1.45f;

        if (RuntimeServices.EqualityOperator(engineSetValue, 3))
            engineTorqueVal = 1.6f;

        if (RuntimeServices.EqualityOperator(engineSetValue, 4))
            engineTorqueVal = 1.8f;
    }

    public virtual void setBrakes()
    {
        // Levels 0 to 3 map to 350, 650, 1000 and 4000. Any other value keeps the current
        // brakesVal, which is 50 before the first call.
        int brakesSetVal = PlayerPrefs.GetInt("PlayerSetBrakes");

        if (brakesSetVal == 0)
            brakesVal = 350;

        if (brakesSetVal == 1)
            brakesVal = 650;

        if (brakesSetVal == 2)
            brakesVal = 1000;

        if (brakesSetVal == 3)
            brakesVal = 4000;
    }

    public virtual void setSuspension()
    {
        // Each level gives all four wheels the same distance, damper and spring, shorter and
        // stiffer as the level rises; level 2, for example, is 0.3, 1300 and 12000. Values outside
        // 0 to 3 change nothing.
        int suspensionVal = PlayerPrefs.GetInt("PlayerSetSuspension");

        if (suspensionVal == 0)
        {
            float distance = 0.5f;
            int damper = 500;
            int spring = 4000;

            setWheelSuspension(wheelColliderLeft, distance, damper, spring);
            setWheelSuspension(wheelColliderLeftRear, distance, damper, spring);
            setWheelSuspension(wheelColliderRight, distance, damper, spring);
            setWheelSuspension(wheelColliderRightRear, distance, damper, spring);
        }
        if (suspensionVal == 1)
        {
            float distance = 0.4f;
            int damper = 900;
            int spring = 6000;

            setWheelSuspension(wheelColliderLeft, distance, damper, spring);
            {
                // WheelFrictionCurve is a struct, so it is copied out, changed and written back.
                // Only wheelColliderLeft's forward friction changes, and only at level 1.
                WheelFrictionCurve wheelFrictionCurve = wheelColliderLeft.forwardFriction;
                wheelFrictionCurve.stiffness = 2;
                wheelColliderLeft.forwardFriction = wheelFrictionCurve;
            }

            setWheelSuspension(wheelColliderLeftRear, distance, damper, spring);
            setWheelSuspension(wheelColliderRight, distance, damper, spring);
            setWheelSuspension(wheelColliderRightRear, distance, damper, spring);
        }
        if (suspensionVal == 2)
        {
            float distance = 0.3f;
            int damper = 1300;
            int spring = 12000;

            setWheelSuspension(wheelColliderLeft, distance, damper, spring);
            setWheelSuspension(wheelColliderLeftRear, distance, damper, spring);
            setWheelSuspension(wheelColliderRight, distance, damper, spring);
            setWheelSuspension(wheelColliderRightRear, distance, damper, spring);
        }
        if (suspensionVal == 3)
        {
            float distance = 0.25f;
            int damper = 3000;
            int spring = 36000;

            setWheelSuspension(wheelColliderLeft, distance, damper, spring);
            setWheelSuspension(wheelColliderLeftRear, distance, damper, spring);
            setWheelSuspension(wheelColliderRight, distance, damper, spring);
            setWheelSuspension(wheelColliderRightRear, distance, damper, spring);
        }
    }

    /// <summary>
    /// Applies travel distance, damper and spring strength to one collider.
    /// </summary>
    private void setWheelSuspension(WheelCollider wheelCollider, float distance, int damper, int spring)
    {
        wheelCollider.suspensionDistance = distance;

        // suspensionSpring returns a JointSpring struct by value, so each change must be assigned
        // back through the property or it is lost.
        JointSpring jointSpring = wheelCollider.suspensionSpring;
        jointSpring.damper = damper;
        wheelCollider.suspensionSpring = jointSpring;

        jointSpring = wheelCollider.suspensionSpring;
        jointSpring.spring = spring;
        wheelCollider.suspensionSpring = jointSpring;

        jointSpring = wheelCollider.suspensionSpring;
        jointSpring.targetPosition = 0;
        wheelCollider.suspensionSpring = jointSpring;
    }

    public virtual void setWheel()
    {
    }



    public virtual void Main()
    {
    }
}
