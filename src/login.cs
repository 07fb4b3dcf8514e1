/*
 * Holds Inspector references to a login and a logout button; its Start and Update do nothing.
 */
using Facebook.Unity;
using UnityEngine;

public class login : MonoBehaviour
{

    public GameObject login_btn;
    public GameObject logout_btn;
    void Start()
    {
    }
    void Update()
    {
    }

}
