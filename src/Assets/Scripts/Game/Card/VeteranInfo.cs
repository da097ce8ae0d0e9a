/// <summary>
/// Holds a veteran point total built from a 16-bit low part and an extended high part, plus an
/// enchanted flag.
/// </summary>
public class VeteranInfo
{
	public uint point;

	public bool enchanted;

	public VeteranInfo()
	{
	}

	public void SetVeteranPoint(ushort veteranPoint, uint extendVeteranPoint)
	{
		this.point = (uint)veteranPoint + extendVeteranPoint * 65536u;
	}
}
