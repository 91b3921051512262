/*
 * Carries one spin outcome: win type code, gold, tickets and display text; WIN_TYPE is -1 until
 * set.
 */
using UnityEngine;

public class SpinWheelResult {

	
	public const int WIN_TYPE_GOLD = 2;
	public const int WIN_TYPE_TICKETS = 4;
	public const int WIN_TYPE_BOTH_TICKS_GOLD = 8;
	
	public int WIN_TYPE = -1;
	public long mGold = 0;
	public long mTickets = 0;
	public string mResultText;
	
}
