using System.Globalization;
using UnityEngine;
using WebSocketSharp;

/// <summary>
/// Steers a rigidbody from sensor values received over a local websocket and pushes it forward
/// every physics step.
/// </summary>
public class AircraftMovement : MonoBehaviour
{
    public float zRotationCoeff = 20;
    public float xRotationCoeff = 20;
    public float speed = 20;
    public Rigidbody rb;
    public Vector3 normalizingV;
    protected float xRotation = 0;
    protected float yRotation = 0;
    protected float zRotation = 0;
    protected int f1;
    protected int f2;
    protected int f3;
    protected int f4;
    protected int f5;
    protected float xr;
    protected float yr;
    protected float zr;
    private Vector3 eulerAngle;
    private Vector3 direction;
    private WebSocket ws;
    private string[] data;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        ws = new WebSocket($"ws://localhost:1122");
        ws.Connect();

        // This handler runs on the websocket's thread, so these fields are written there while
        // Update reads them on the main thread.
        ws.OnMessage += (sender, e) =>
        {
            //передаем строку, которую присылает на сокет питон, в цикл
            data = e.Data.Split(',');
            // Fields 0 to 4 are parsed as integers and fields 5 to 7 as floats, so a message needs
            // at least eight comma-separated fields; the trim strips list brackets and quotes
            // around each one.
            f1 = int.Parse(data[0].Trim('[', ']', '\"'));
            f2 = int.Parse(data[1].Trim('[', ']', '\"'));
            f3 = int.Parse(data[2].Trim('[', ']', '\"'));
            f4 = int.Parse(data[3].Trim('[', ']', '\"'));
            f5 = int.Parse(data[4].Trim('[', ']', '\"'));
            zr = float.Parse(data[5].Trim('[', ']', '\"'), CultureInfo.InvariantCulture);
            yr = float.Parse(data[6].Trim('[', ']', '\"'), CultureInfo.InvariantCulture);
            xr = float.Parse(data[7].Trim('[', ']', '\"'), CultureInfo.InvariantCulture);
            Debug.Log(xr.ToString()+" "+yr.ToString()+" "+zr.ToString());
        };
    }

    void Update()
    {
        if (ws == null)
        {
            return;
        }

        //задаем параметры поворота не в градусах, а в значениях
        //по центру экрана будет координата (0,0)
        float x = (Input.mousePosition.x - (Screen.width / 2)) / Screen.width;
        float y = (Input.mousePosition.y - (Screen.height / 2)) / Screen.height;

        //угол поворота будет равен координате, умноженной на коэффициент
        zRotation = zr*zRotationCoeff;
        xRotation = yr * xRotationCoeff;
    }

    private void FixedUpdate()
    {
        //Создаем кватернион, который будет получен в ходе преобразования углов эйлера
        //z - угол поворота реалтайм (зависит от положения ручки)
        Quaternion delta = Quaternion.Euler(-xRotation, 0.0f, -zRotation);
        //поворачиваем аэроплан на определенный угол
        rb.MoveRotation(rb.rotation * delta);
        //отображение направления кораблика самолета относительно его нулевой оси, задаем вектор для силы тяги
        //направляем вектор относительно преобразованных углов
        direction = transform.TransformDirection(Vector3.forward);
        //добавляем к объекту силу толчка по направлению со скоростью
        rb.AddForce(direction * speed);
    }

    private void OnDestroy()
    {
        ws?.Close();
    }
}
