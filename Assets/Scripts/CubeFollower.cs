/*
 * Each frame, moves this object onto the assigned cube's position; with no cube assigned it stays
 * where it is.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class CubeFollower : MonoBehaviour {
    public Transform cube;
    public virtual void Update() {
        if (cube == null) return;
        this.transform.position = cube.position;
    }
    public virtual void OnTriggerEnter() {
    }
    public virtual void OnTriggerExit() {
    }
    public virtual void Main() {
    }
}
