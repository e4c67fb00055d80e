// Stands in for Photon PUN's PhotonPlayer: a player in the room with its id and name.
public class PhotonPlayer
{
	public int ID;
	public string name;

	public PhotonPlayer(int id, string name)
	{
		ID = id;
		this.name = name;
	}
}
