// Stands in for Photon PUN's PhotonStream: values written with SendNext are read back in order with ReceiveNext.
using System.Collections.Generic;

public class PhotonStream
{
	public bool isWriting;
	Queue<object> data = new Queue<object>();

	public PhotonStream(bool write)
	{
		isWriting = write;
	}

	public void SendNext(object obj)
	{
		data.Enqueue(obj);
	}

	public object ReceiveNext()
	{
		return data.Dequeue();
	}
}
