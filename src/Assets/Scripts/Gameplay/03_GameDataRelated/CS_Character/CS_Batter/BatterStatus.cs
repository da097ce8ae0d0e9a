/// <summary>
/// Holds a batter's five integer ratings and a float mean. The copy constructor duplicates all six
/// fields, and Clear, which the default constructor runs, zeroes them.
/// </summary>
public class BatterStatus
{
	// 평균 대입 AT_BAT
	public int power;
	public int contact;
	public int speed;
	public int thro;
	public int defense;

	public float mean;

	public BatterStatus()
	{
		Clear();
	}

	public BatterStatus(BatterStatus rvalue)
	{
		power = rvalue.power;
		contact = rvalue.contact;
		speed = rvalue.speed;
		thro = rvalue.thro;
		defense = rvalue.defense;

		mean = rvalue.mean;
	}

	public void Clear()
	{
		power = 0;
		contact = 0;
		speed = 0;
		thro = 0;
		defense = 0;

		mean = 0f;
	}
}
