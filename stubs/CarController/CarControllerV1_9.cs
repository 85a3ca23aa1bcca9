// Stand-in for the car physics package: the controller holds the inputs and top speed it is given (no driving simulation).
using UnityEngine;

public class CarControllerV1_9 : MonoBehaviour
{
    public float motorInput;
    public float targetStreet;
    public float maxSpeed;
}
