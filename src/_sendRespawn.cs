/*
 * Marks a brick pickup. Once the hand object found as "take_brick" comes within 6 units while no
 * brick is held, it flags the brick as held, notifies its host and destroys itself.
 */
using UnityEngine;

public class _sendRespawn : MonoBehaviour {
public Transform MyHost;
public  Transform _playerSP; //тот кто берёт кирпичи
public    GameObject My;

public     _sendRespawn sendRespawn;

void Start () {
transform.name = "brithID" + Random.Range(1, 100000);

_playerSP= GameObject.Find("take_brick").transform;
My = this.gameObject;
}

void Update () {


float dist = Vector3.Distance(_playerSP.transform.position, transform.position);  
if( ControllJava.StatusKirpich == 0 && !(dist>=6 )){
ControllJava.StatusKirpich = 1;
    ControllJava.setHandView = 1; //рука


// MyHost must have been set through _setMyHost before this point.
MyHost.SendMessage("_setRespawn");
Destroy(My,0);
}

}
public void _setMyHost( object host) {
MyHost = (Transform)host;
sendRespawn.enabled = true;
}
 
}
