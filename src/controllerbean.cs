/*
 * Moves the object back and forth along x from where it starts, easing toward a moving target each
 * frame and flipping it to face the way it travels.
 */
using UnityEngine;

public class controllerbean : MonoBehaviour
{
    public float speed = 1f; // Velocidad de movimiento
    public float distance = 15f; // Distancia máxima de movimiento
    private Vector3 startPosition;

    private void Start()
    {
        startPosition = transform.position;
    }

    private void Update()
    {
        MoveObject();
    }

    private void MoveObject()
    {
        // With speed 1 and distance 15, the target x goes from start to start + 15 and back every
        // 30 seconds.
        float step = Mathf.PingPong(Time.time * speed, distance) + startPosition.x;
        Vector3 newPosition = new Vector3(step, transform.position.y, transform.position.z);
        transform.position = Vector3.Lerp(transform.position, newPosition, Time.deltaTime);
        if (step < transform.position.x){

            transform.localScale = new Vector3(-1f, 1f, 1f);
    }
        else
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }


}
