/*
 * Counts kills and subtracts damage from player health, which starts at 100.
 */
using UnityEngine;

public class Game_Manager : MonoBehaviour {

	public int kills;
	public int player_health = 100;

	public void kill_enemy(){
		kills++;
	}

	public void hurt_player(int damage){
		player_health -= damage;
	}
}
