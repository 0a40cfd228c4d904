using UnityEngine;

public class AircraftRotationCamera : MonoBehaviour
{
    public float cameraSpeed = 0.01f;
    public GameObject ac;
    public Vector3 offset;
    private Quaternion goalRotation;
    private Vector3 direction;

    private void FixedUpdate()
    {
        //угол поворота самолета относительно исходных координат + сам самолет
        transform.position = ac.transform.localRotation * offset + ac.transform.position;

        //направление от камеры к самолету
        direction = (ac.transform.position - transform.position).normalized;
        goalRotation = Quaternion.LookRotation(direction);

        //положение камеры в зависимости от положения аэроплана
        transform.rotation = Quaternion.Lerp(transform.rotation, ac.transform.rotation * Quaternion.Euler(0.5f, 0, 0), Time.fixedDeltaTime * cameraSpeed);
    }
}
