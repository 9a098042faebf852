/*
 * Drives a thrown ball: on collisions it plays its audio once, triggers explosion prefabs on
 * "explosive" objects, and adds a ball to touchControl.ballCount on "extra" objects. Leaving the
 * view destroys it, unless no balls remain; then recording stops and, three seconds later, the
 * main camera is moved and the ball destroyed.
 */
using System;
using UnityEngine;

public class ballControl : MonoBehaviour
{
    private DateTime recordingStartedAt;
    private Transform ballTransform;
    public GameObject forceObject;
    public GameObject explosionEffect;
    /// <summary>
    /// Level times of the last explosive and extra triggers, giving each a 2-second cooldown;
    /// starting at 0, neither fires before 2 s after level load.
    /// </summary>
    private float timeDiff;
    private float timeDiff2;
    public bool canRotate = true;
    public float rotationSpeed = 50f;
    /// <summary>
    /// Once true, no later collision plays the sound.
    /// </summary>
    private bool played;
    public GameObject ballIncrement;

    // Use this for initialization
    void Start()
    {
        ballTransform = transform;
    }

    void endGameShowBestScore()
    {
        Transform cameraTransform = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Transform>();
        cameraTransform.position = new Vector3(-6.02f, 4.61f, -28.16f);
        Destroy(gameObject);
        Debug.Log("ball is destroyed");
    }
    void OnBecameInvisible()
    {
        if (touchControl.ballCount <= 0)
        {
            // Called by name; the ball must stay alive until it runs.
            Invoke("endGameShowBestScore", 3.0f);
            recordingStartedAt = System.DateTime.Now;
            mainMenu.isRecording = false;
        }
        else
        {
            Destroy(gameObject);
            Debug.Log("ball is destroyed");
        }

    }


    void OnCollisionEnter(Collision collision)
    {
        string name = collision.gameObject.name;
        if (!played)
        {
            // At exactly x = 25 neither sound branch matches.
            if (transform.position.x < 25f)
            {
                if (name.Contains("can") || name.Contains("Can"))
                {
                    played = true;
                    audio.Play();
                }
            }

        }
        if (!played)
        {
            if (transform.position.x > 25f)
            {
                // Matches both "Target" and "target".
                if (name.Contains("arget"))
                {
                    played = true;
                    audio.Play();
                }
            }

        }

        if (name.Contains("explosive"))
        {
            if (Time.timeSinceLevelLoad - timeDiff > 2f)
            {
                Instantiate(forceObject, transform.position, transform.rotation);
                Instantiate(explosionEffect, transform.position, transform.rotation);
                timeDiff = Time.timeSinceLevelLoad;
            }
        }
        else if (name.Contains("extra"))
        {

            if (Time.timeSinceLevelLoad - timeDiff2 > 2f)
            {
                touchControl.ballCount++;
                timeDiff2 = Time.timeSinceLevelLoad;
                GameObject wings = Instantiate(ballIncrement) as GameObject;
                // The ballIncrement effect is removed after one second.
                Destroy(wings, 1f);
                if (!played)
                {
                    if (transform.position.x < 25f)
                    {

                        played = true;
                        audio.Play();
                    }
                }
            }
        }
    }
}
