/*
 * Holds only public fields and no methods: snap settings on x and z, painting state, two audio
 * sources, a view object, a reset scale and rotation, and a group with its item list.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
public class LANVOZAPaint : MonoBehaviour {

    public bool issnap = false;
    public float xsnap = 1f, zsnap=1f;
    public bool paintting = false;
    public GameObject paint;
    public int paintlay ;
    public AudioSource addSound;
    public AudioSource changeSound;
    public GameObject paintview;
    public Vector3 resetScale;
    public Quaternion resetRotation;
    public GameObject group;

    public List<GameObject> groupitems = new List<GameObject>();
}
