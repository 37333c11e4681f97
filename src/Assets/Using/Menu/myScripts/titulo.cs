/*
 * Sets the Animator's "separar" flag on Awake and plays sonidoAcero whenever SonarChoque is
 * called.
 */
using UnityEngine;

public class titulo : MonoBehaviour
{
    public AudioSource sonidoAcero;
    private Animator _animator;

    void Awake()
    {
        _animator = GetComponent<Animator>();
        _animator.SetBool("separar", true);
    }
	void Start () {
	
	}

    public void SonarChoque()
    {
        sonidoAcero.Play();
    }
}
