/*
 * A multi-digit display built from SingleNumber digits, with m_Numbers[0] holding the lowest
 * digit. Awake gives each digit its index, applies the prefix and shows 0.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class numberRoot : MonoBehaviour
{
	public string m_namePrefix = "a";

	public SingleNumber[] m_Numbers;

	public virtual void Awake()
	{
		for (int i = 0; i < m_Numbers.Length; i++)
		{
			SingleNumber singleNumber = m_Numbers[i];
			singleNumber._id = i;
		}
		setNumberType(m_namePrefix);
		setNumber(0);
	}

	public virtual void Update()
	{
	}

	public virtual void setNumberType(string _type)
	{
		for (int i = 0; i < m_Numbers.Length; i++)
		{
			SingleNumber singleNumber = m_Numbers[i];
			singleNumber._fName = _type;
			singleNumber.resetNowNumber();
		}
	}

	public virtual void setNumber(int _n)
	{
		int rest = _n;
		int digit = default(int);
		int i = 0;
		SingleNumber singleNumber;
		for (; i < m_Numbers.Length; i++)
		{
			singleNumber = m_Numbers[i];
			singleNumber.setNumber(0);
		}
		i = 0;
		if (rest == 0)
		{
			return;
		}
		// Each pass writes the next lower digit, so 305 sets slots 0, 1 and 2 to 5, 0 and 3. When
		// the number has more digits than there are slots, the loop stops and the highest digits
		// are dropped: 1234 on three slots shows 234.
		for (; rest != 0; digit = rest % 10, rest /= 10, singleNumber = m_Numbers[i], singleNumber.setNumber(digit), i++)
		{
			if (i >= m_Numbers.Length)
			{
				break;
			}
		}
	}

	public virtual void Main()
	{
	}
}
