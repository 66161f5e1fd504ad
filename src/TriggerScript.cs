/*
 * Reacts to 2D trigger contacts by the other object's tag and updates the shared GameScript, which
 * is found once at start on the object named "Empty". Cactus pickups score a point, trim one
 * letter from the alien text and spawn a rising score label. Player-tagged objects are retagged so
 * that their next entry counts as a pickup, and they are handed to their Invisible component. Life
 * pickups restore life, with a bonus at three shields. Bullets and mines each cost a shield and
 * spawn a particle effect aimed by the angle between the two objects.
 */
using UnityEngine;

public class TriggerScript : MonoBehaviour {
    public GameObject boom;
    public GameObject floatObj;
    public GameObject forceObj;
    private GameObject scoreObj;
    /// <summary>
    /// Resolved once in Start; while it stays null, every trigger contact is ignored.
    /// </summary>
    private GameScript game;

    /// <summary>
    /// Returns the direction from (X1,Y1) to (X2,Y2) in degrees within 0..360, counterclockwise
    /// from the positive X axis.
    /// </summary>
    public float GetAngle(float X1, float Y1, float X2, float Y2)
    {
        // Exact equality checks catch horizontal and vertical lines before the division below, so
        // it never divides by zero; identical points fall into this first branch and give 0.
        if (Y2 == Y1)
            return (X1 > X2) ? 180 : 0;

        if (X2 == X1)
            return (Y2 > Y1) ? 90 : 270;

        // Y over X, so this is measured from the X axis as above, e.g. (0,0)->(1,1) gives 45.
        float tan = (Y2 - Y1) / (X2 - X1);

        // 57.2958 converts radians to degrees. Example: (0,0)->(-1,-1) gives 45, then +180 makes
        // 225; (0,0)->(1,-1) gives -45, then +360 makes 315.
        double angle = Mathf.Atan(tan) * 57.2958;
        // Atan only covers -90..90; shifting by 180 puts leftward directions on the other half
        // turn, and by 360 keeps those down and to the right in 0..360.
        if (X2 - X1 < 0)
            angle += 180;
        else if (Y2 - Y1 < 0)
            angle += 360;

        return (float)angle;
    }
	// Use this for initialization
	void Start () {
        // Finds the object by name; if it is absent, game stays null.
        if (scoreObj == null) { scoreObj = GameObject.Find("Empty"); }
        if (game == null && scoreObj != null) { game = scoreObj.GetComponent<GameScript>(); }
	}

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (game == null) { return; }

        // This check comes before the Player branch, so an object retagged there in the same call
        // is not also scored now; it scores on a later entry.
        if (collider.gameObject.CompareTag("CacSec"))
        {
            // Retagging before destroying stops a second trigger entry in the same frame from
            // scoring again, since Destroy only takes effect later.
            collider.gameObject.tag = "Finish";
            if (game.gameOver)
            {
                Destroy(collider.gameObject);
                return;
            }
            game.PlayCactusSound();
            game.SetScore(1);           //Augmente le score de 1.
            game.mCacti.Remove(collider.gameObject);
            game.cactusPicked = true;   //Active le tipsy.

            //Remove last letter
            string newName = game.alienText.Text;
            // Empty text is left unchanged.
            if (newName.Length > 0)
            {
                newName = newName.Substring(0, newName.Length - 1);
                game.alienText.Set(newName);
            }

            Vector3 floatPos = collider.transform.position;
            // The rising label is placed at z -7, pushed upward, shows "1" and is removed after
            // two seconds.
            floatPos.z = -7;
            GameObject floatTmp = (GameObject)Instantiate(floatObj, floatPos, Quaternion.identity);
            Rigidbody2D floatRigi = floatTmp.GetComponent<Rigidbody2D>();
            floatRigi.AddForce(new Vector2(0, 200));
            TypogenicText text = floatTmp.GetComponent<TypogenicText>();
            text.Text = "1";
            Destroy(floatTmp, 2f);

            Destroy(collider.gameObject);
        }

        if (collider.gameObject.CompareTag("Player"))
        {
            // Marks the object so its next trigger entry is handled as a cactus pickup by the
            // branch above.
            collider.gameObject.tag = "CacSec";
            Vector3 dir = collider.transform.position;
            Vector3 en = this.transform.position;
            dir = en - dir;
            dir.Normalize();
            Rigidbody2D rigi = collider.GetComponent<Rigidbody2D>();
            // Raises drag so the object slows, then hands this trigger object to its Invisible
            // component.
            rigi.angularDrag = 1.0f;
            rigi.drag = 1.0f;
            collider.gameObject.GetComponent<Invisible>().SetPush(this.gameObject);
        }

        if (collider.gameObject.CompareTag("life"))
        {
            // Only at three shields does a life pickup also give 5 points and a floating "5";
            // SetLife runs in every case.
            if (game.shieldCount == 3)
            {
                game.SetScore(5);           //Augmente le score de 5.

                Vector3 floatPos = collider.transform.position;
                floatPos.z = -7;
                GameObject floatTmp = (GameObject)Instantiate(floatObj, floatPos, Quaternion.identity);
                Rigidbody2D floatRigi = floatTmp.GetComponent<Rigidbody2D>();
                floatRigi.AddForce(new Vector2(0, 200));
                TypogenicText text = floatTmp.GetComponent<TypogenicText>();
                text.Text = "5";
                Destroy(floatTmp, 2f);
            }
            game.PlayCactusSound();
            game.SetLife();
            Destroy(collider.gameObject);
        }

        if (collider.gameObject.CompareTag("bullet"))
        {
            // Each bullet costs one shield, and the new count is passed to SetShields.
            game.shieldCount-= 1;
            game.SetShields(game.shieldCount);
            Vector3 en = collider.transform.position;
            Vector3 col = collider.transform.position;
            Vector3 ensubme = this.transform.position;

            // Angle in degrees from atan2 of (this.y - bullet.y, bullet.x - this.x); for example,
            // a bullet directly to the right at the same height gives 0, so the particles start
            // rotated by -180 degrees, converted to radians.
            float ang = Mathf.Atan2(ensubme.y - en.y, en.x - ensubme.x) * 180 / Mathf.PI;
            ensubme.z = -2;
            GameObject forceTmp = (GameObject)Instantiate(forceObj, col, Quaternion.identity);
            ParticleSystem system = forceTmp.GetComponent<ParticleSystem>();
            system.startRotation = (ang-180) * Mathf.Deg2Rad;
            // Parenting keeps the effect moving with this object until it is destroyed two seconds
            // later.
            forceTmp.transform.parent = this.transform;
            //En plus de faire les dommages, enlever le bullet pour ne pas nuire aux performances
            if(game.mBullets.Contains(collider.gameObject)) 
            {
                game.mBullets.Remove(collider.gameObject);
            }
            Destroy(collider.gameObject);
            Destroy(forceTmp, 2f);
        }

        // Mines do what bullets do, plus a sound, an achievement save, the bombExploded flag and
        // an explosion that is destroyed after one second.
        if (collider.gameObject.CompareTag("mine"))
        {
            game.PlayBombSound();

            game.saveBombAchiev();
            game.bombExploded = true;
            game.shieldCount--;
            game.SetShields(game.shieldCount);
            Vector3 en = collider.transform.position;
            en.z = -2;
            Object boomtempo = Instantiate(boom, en, collider.transform.rotation);
            // Each removal is guarded by Contains, so a mine missing from either list is still
            // destroyed.
            if (game.mObstacles.Contains(collider.gameObject))
            {
                game.mObstacles.Remove(collider.gameObject);
            }
            if (game.mBombs.Contains(collider.gameObject))
            {
                game.mBombs.Remove(collider.gameObject);
            }

            Vector3 col = collider.transform.position;
            Vector3 ensubme = this.transform.position;

            // Same angle rule as the bullet branch; changing en.z above leaves x and y, which are
            // all it uses.
            float ang = Mathf.Atan2(ensubme.y - en.y, en.x - ensubme.x) * 180 / Mathf.PI;
            ensubme.z = -2;
            GameObject forceTmp = (GameObject)Instantiate(forceObj, col, Quaternion.identity);
            ParticleSystem system = forceTmp.GetComponent<ParticleSystem>();
            system.startRotation = (ang - 180) * Mathf.Deg2Rad;
            forceTmp.transform.parent = this.transform;

            Destroy(collider.gameObject);
            Destroy(boomtempo, 1f);
            Destroy(forceTmp, 2f);
        }
    }

    void OnCollisionEnter2D(Collision2D collider)
    {
    }
}
