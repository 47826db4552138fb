/*
 * Asks Firebase at startup to check and repair its dependencies. It logs errors when the resulting
 * status is anything but Available; the success branch does nothing.
 */
using System;
using Firebase;
using UnityEngine;

public class FirebaseInitial : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Debug.LogError("FirebaseApp FirebaseInitial");
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {
            // task.Result rethrows inside the continuation if the dependency check task faulted.
            var dependencyStatus = task.Result;
            if (dependencyStatus == DependencyStatus.Available)
            {
            }
            else
            {
                Debug.LogError("FirebaseApp is Not to use");
                Debug.LogError(String.Format(
                  "Could not resolve all Firebase dependencies: {0}", dependencyStatus));
                 
            }
        });
        
    }

}
