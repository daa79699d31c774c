/*
 * Advances race progress when the player's collider, this object, enters a pylon trigger whose
 * parent is named "Pylon" followed by a number; this object's parent must carry Movement and
 * RaceControl. Other gates are passed on only when their number is one above RaceControl's
 * currentGate, while Pylon1 also hands control to the player on first touch and flashes the "GO"
 * text. On a counted gate the "Count" label moves from this pylon to the next in the group.
 */
using UnityEngine;

public class PylonCollisions : MonoBehaviour
{
   void OnTriggerEnter(Collider other)
    {
        // Triggers without a parent are ignored.
        if (other.transform.parent)
        {
            // An exact match, so "Pylon10" goes to the branch below. Pylon1 always hands over
            // control; the counters move on only when SetGate takes it as the next gate.
            if (other.transform.parent.name.Equals("Pylon1"))
            {
                if (!transform.parent.GetComponent<Movement>().controllable)
                {
                    transform.parent.GetComponent<Movement>().controllable = true;
					// GO is activated before Flash, so the FlashText on it is enabled for the
					// call.
					transform.parent.FindChild("GO").gameObject.SetActive(true);
					transform.parent.FindChild("GO").GetComponent<FlashText>().Flash(1.0f);
                }
                // Remove(0, 5) drops the first five characters, "Pylon", leaving the number; a
                // non-numeric remainder makes int.Parse throw.
                transform.parent.GetComponent<RaceControl>().SetGate(int.Parse(other.transform.parent.name.Remove(0, 5)));
				if (transform.parent.GetComponent<RaceControl>().currentGate == 1) {
					other.transform.parent.FindChild("Count").gameObject.SetActive(false);
					// GetChild takes a 0-based index, so this is the group's second child, the one
					// after Pylon1 when children are in gate order.
					other.transform.parent.parent.GetChild((int.Parse(other.transform.parent.name.Remove(0, 5))))
						.FindChild("Count").gameObject.SetActive(true);
				}
            }
			else if(other.transform.parent.name.Contains("Pylon") ) {
				if(int.Parse(other.transform.parent.name.Remove(0, 5)) == transform.parent.GetComponent<RaceControl>().currentGate+1) {

					transform.parent.GetComponent<RaceControl>().SetGate(int.Parse(other.transform.parent.name.Remove(0, 5)));
				
					other.transform.parent.FindChild("Count").gameObject.SetActive(false);
					// The modulo wraps the last gate to child 0: with 10 pylons, Pylon10 shows the
					// label on child 0, while Pylon3 shows it on child 3.
					other.transform.parent.parent.GetChild((int.Parse(other.transform.parent.name.Remove(0, 5))%other.transform.parent.parent.childCount))
						.FindChild("Count").gameObject.SetActive(true);
					// The sound plays only for counted gates other than Pylon1.
					GetComponent<AudioSource>().Play ();
				}
			}
        }
    }
}
