using UnityEngine;

public class Rotacion : MonoBehaviour
{
	Transform miTransform;
	public float velocidad;
	public float velocidadRotacion;
    // Use this for initialization
    void Start()
    {
		miTransform = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
		// Moves backwards along local forward; both rates are per second through deltaTime.
		miTransform.Translate(Vector3.forward * -velocidad * Time.deltaTime);
		miTransform.Rotate(Vector3.up * velocidadRotacion * Time.deltaTime);
    }
}
