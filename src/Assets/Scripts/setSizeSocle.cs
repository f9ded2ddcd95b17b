/*
 * Resizes a platform built from left, right and centre parts. setSize moves the ends to ±size/2,
 * stretches the centre and its shadow, and sizes the box collider. It also adds a stop collider at
 * each end. setVide hides the centre and disables the box collider, leaving the ends and their
 * circles in place.
 */
using UnityEngine;

public class setSizeSocle : MonoBehaviour
{
    public GameObject socle;
    public Transform partieDroite;

    public Transform partieGauche;

    public Transform partieCentral, partieCentralOmbre;

    public BoxCollider2D boxColliderSocle;

    CircleCollider2D circleColliderSocleGauche, circleColliderSocleDroite;

    // Use this for initialization

    public void Start()
    {
        

    }

    public void setSize(float size)
    {
        // For size 4, the ends move to x = -2 and 2 and the centre pieces scale to 2 on x.
        partieGauche.localPosition = new Vector3(-size / 2, partieGauche.localPosition.y, partieGauche.localPosition.z);
        partieDroite.localPosition = new Vector3(size / 2, partieDroite.localPosition.y, partieDroite.localPosition.z);

        partieCentral.localScale = new Vector3(size / 2, partieCentral.localScale.y, partieCentral.localScale.z);
        partieCentralOmbre.localScale = new Vector3(size / 2, partieCentralOmbre.localScale.y, partieCentralOmbre.localScale.z);

        // The box is size wide and 0.86 tall; the 0.43 radius of the end circles is half that
        // height.
        boxColliderSocle.size = new Vector2(size, 0.86f);

        // Ajout d'un collider d'arret a gauche
        circleColliderSocleGauche = socle.AddComponent<CircleCollider2D>();
        circleColliderSocleGauche.radius = 0.43f;
        circleColliderSocleGauche.offset = new Vector2(-size / 2, 0f);

        // Ajout d'un collider d'arret a droite
        circleColliderSocleDroite = socle.AddComponent<CircleCollider2D>();
        circleColliderSocleDroite.radius = 0.43f;
        circleColliderSocleDroite.offset = new Vector2(size / 2, 0f);
    }
    public void setVide()
    {
        partieCentral.gameObject.SetActive(false);
        partieCentralOmbre.gameObject.SetActive(false);
        boxColliderSocle.enabled = false;
    }
}
