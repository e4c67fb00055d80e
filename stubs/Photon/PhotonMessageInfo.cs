// Stands in for Photon PUN's PhotonMessageInfo: the details of a serialized update, which the callers do not read.
public class PhotonMessageInfo
{
}
