// Stand-in for Edy's Vehicle Physics (EVP), not the package: the members the game's scripts call,
// with a simple speed and steering model in place of a physics engine. It prints what changes.
using UnityEngine;

namespace EVP
{
    /// <summary>On Start, drives vehicles[defaultVehicle] with its input and camera.</summary>
    public class VehicleManager : MonoBehaviour
    {
        public VehicleController[] vehicles;
        public int defaultVehicle;
        public VehicleStandardInput standardInput;
        public VehicleCameraController cameraController;

        void Start()
        {
            VehicleController vehicle = vehicles[defaultVehicle];
            standardInput.target = vehicle;
            cameraController.target = vehicle.transform;
            Engine.Print(gameObject, "drives " + vehicle.gameObject.name);
        }
    }

    /// <summary>Hands its four inputs to its target each frame.</summary>
    public class VehicleStandardInput : MonoBehaviour
    {
        public VehicleController target;
        public float forwardInput, reverseInput, steerInput, handbrakeInput;

        void Update()
        {
            if (target != null)
            {
                target.throttleInput = forwardInput;
                target.brakeInput = reverseInput;
                target.steerInput = steerInput;
                target.handbrakeInput = handbrakeInput;
            }
        }
    }

    /// <summary>Moves its object from its inputs; stands still while its Rigidbody is kinematic.</summary>
    public class VehicleController : MonoBehaviour
    {
        public float throttleInput, brakeInput, steerInput, handbrakeInput;
        public float maxSpeed = 15, speed;
        public Transform[] wheels = new Transform[0];
        string inputs;

        string Inputs() => "throttle " + throttleInput + ", reverse " + brakeInput + ", steer " + steerInput + ", handbrake " + handbrakeInput;

        void Start()
        {
            inputs = Inputs();
        }

        void Update()
        {
            string now = Inputs();
            Engine.Set(ref inputs, now, gameObject, now);
            if (GetComponent<Rigidbody>().isKinematic)
            {
                speed = 0;
                return;
            }
            float targetSpeed = handbrakeInput > 0 ? 0 : (throttleInput - brakeInput) * maxSpeed;
            speed += (targetSpeed - speed) * Time.deltaTime;
            transform.Rotate(new Vector3(0, steerInput * speed * 3, 0) * Time.deltaTime);
            transform.position += transform.forward * speed * Time.deltaTime;
            foreach (Transform wheel in wheels)
            {
                wheel.Rotate(new Vector3(speed * 57.3f, 0, 0) * Time.deltaTime);
            }
        }

        /// <summary>Upright and still.</summary>
        public void ResetVehicle()
        {
            transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
            speed = 0;
            Engine.Print(gameObject, "reset");
        }
    }

    /// <summary>The engine sound: it plays while this component is enabled.</summary>
    public class VehicleAudio : MonoBehaviour
    {
    }

    /// <summary>While its button is held, its vehicle's top speed is raised.</summary>
    public class VehicleNitro : MonoBehaviour
    {
        public float boost = 1.5f;
        bool burning;

        public void NOSButtonDown()
        {
            if (!burning)
            {
                burning = true;
                GetComponent<VehicleController>().maxSpeed *= boost;
                Engine.Print(gameObject, "NOS on");
            }
        }

        public void NOSButtonUp()
        {
            if (burning)
            {
                burning = false;
                GetComponent<VehicleController>().maxSpeed /= boost;
                Engine.Print(gameObject, "NOS off");
            }
        }
    }

    public class VehicleCameraController : MonoBehaviour
    {
        public enum Mode { Follow, Orbit, Fixed }

        public Mode mode;
        public Transform target;

        /// <summary>The next camera mode, in a cycle.</summary>
        public void ChangeCamera()
        {
            mode = (Mode)(((int)mode + 1) % 3);
            Engine.Print("[camera] " + mode);
        }
    }
}
