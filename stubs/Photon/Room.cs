// Stands in for Photon PUN's Room: the joined room, its player count and custom properties.
using System.Collections;

public class Room
{
	public int playerCount;
	public Hashtable customProperties = new Hashtable();
}
