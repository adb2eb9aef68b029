using System.Linq.Expressions;
using UnityEngine;

/// <summary>
/// Copies the state of the "person" object onto the Animator parameters each frame.
/// </summary>
public class animacion : MonoBehaviour
{
    public bool isJumping;
    public float isRunning;

    private scr_personaje personaje;
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        // Relies on a scene object named exactly "person" with a scr_personaje component.
        GameObject gameObjectToFind = GameObject.Find("person");
        personaje = gameObjectToFind.GetComponent<scr_personaje>();
        anim = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {

        isJumping = personaje.IsJumping(); 
        isRunning = personaje.IsRunning();
        
        anim.SetBool("enPiso", isJumping);
        // Uses the absolute value so that moving left and right drive the walk animation the same
        // way.
        anim.SetFloat("Caminar", Mathf.Abs(isRunning));
        
    }


}
