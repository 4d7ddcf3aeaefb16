/*
 * Groups the game's shared enums as nested types of one component; C_Person switches on Action to
 * pick Animator parameters.
 */
using UnityEngine;

public class C_Enums : MonoBehaviour {
	public enum typeItems {
		headdress, body, boots, hand
	}
	public enum person {
		peppa
	} 
	public enum topItems {
		bar1, bar2 , bar3, bar4, bar5
	}
	/// <summary>
	/// Values follow declaration order, from Angel = 0 to Zombie__H = 46, so inserting a member
	/// shifts every later value.
	/// </summary>
	public enum Suits {
		Angel, Grandmother, SnowWhite, Sandwich, Vampire, Witch, EasternBeauty, Gnome, Doctor, Indian, Cowboy, Cop, Queen, King, RedCap, Mouse, Nun,
		Musketeer, Hunter, Papuan, Pirate, Cook, Firefighter, Prince, Princess, Bee, Snowman, SpecialForces, Superman, Trainer, Pharaoh, Fairy, Frozen, Footballer,
		Hobgoblin, Shaman, Sheikh, AttackPlane, Elf, Ballerina, Gost__H, Mummy__H, Pumpking__H, Skeleton__H, Vampire__H, Witch__H, Zombie__H
	}
	public enum Type {
		obj, panel
	}
	public enum Action {
		Jump, Run, Idle, Down, Joy, Talk, Walk, Stay, Waving, Sit, SitTalk
	}
	public enum typePos {
		top, bottom
	}
	public enum Level {
		Easy, Hard
	}
	public enum Language {EN, SP, FR, GE, ID, IT, PL, PT, RU}
}
