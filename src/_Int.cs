/*
 * Stores an int together with a shadow copy, myIntEx, kept at myInt + rad, and checks the pair on
 * every read. Set, Add, Sub, Mul and Div update both fields. Get returns myInt only while the pair
 * matches; otherwise it sets the static Hack flag and returns -1. Hack is shared by every _Int, so
 * once it is set, Get returns -1 on all of them. The operators also return -1 and set Hack when a
 * check fails.
 */
using UnityEngine;

public class _Int : MonoBehaviour
{
	public int myInt;
	private int myIntEx;
	public static bool Hack = false;
	public string name;
    public static int rad = 17;
	public _Int() {
		myInt = 0;
		myIntEx = rad;
	}
	// A value set in the Inspector is loaded into myInt after the constructor, so the copy is
	// made again from it.
	void Awake() {
		myIntEx = myInt + rad;
	}
	public _Int(int c)
	{
		myInt = c;
		myIntEx = c + rad;
	}
	// SET
	public void Set(int c)
	{
		// Set writes only when the pair matches or c is 0, so Set(0) always restores a matching
		// pair. Otherwise the value is left unchanged and Hack is set.
		if (myInt == myIntEx - rad || c == 0) {
			myInt = c;
			myIntEx = c + rad;
		} else
		{
			Hack = true;
		}

	}
	public void Setup(int c)
	{
		// Unlike Set, Setup writes both fields without a check, so it restores a pair that has
		// drifted apart. Hack stays as it was.
		myInt = c;
		myIntEx = c + rad;
	}
	
	// GET
	public int Get()
	{
		if ( Hack == false ) {
        	if (myInt == myIntEx - rad) {
	        	return myInt;
        	} else {
        	    Debug.Log("aaaaaaaaaaaaaaaaaaa11=");
        	    Hack = true;
        		return -1;
        	}
		}
		return -1;
	}
	public int GetNativeEx()
	{
		return myIntEx;
	}
	public int GetEx()
	{
		// Recovers the value from the shadow copy: with myIntEx 22, it returns 22 - 17 = 5.
		return myIntEx - rad;
	}
	
	
	// ADDITION
	public void Add(int c)
	{
		myInt += c;
		myIntEx += c;
	}
	
	// SUBSRACTION
	public void Sub(int c) {
		myInt -= c;
		myIntEx -= c;
	}
	
	// MULTIPLICATION
	public void Mul(int c)
	{
		myInt = myInt * c;
		// The shadow copy is unshifted before scaling and shifted back. For example, 5 stored as
		// 22 times 3 gives (22-17)*3+17 = 32, which matches the new myInt of 15.
		myIntEx = (myIntEx - rad) * c + rad;
	}
	
	// DIVISION
	public void Div(int c) {
		myInt = myInt/c;
		// Both sides truncate the same way under integer division. A c of 0 throws
		// DivideByZeroException.
		myIntEx = (myIntEx - rad)/c + rad;
	}
	
	//=====  Object vs Object - INT VS INT  ====

	// ADDITION
    public static int operator +(_Int a, _Int c)
    {
        // While Hack is false, a matching pair passes because Get and GetEx both give myInt. Once
        // Hack is set, Get returns -1, so the check fails for any stored value other than -1.
        if (a.Get() == a.GetEx() && c.Get() == c.GetEx())
        {
            return a.Get() + c.Get();
        }
            Hack = true;
        return -1;
    }

	// SUBSRACTION
    public static int operator -(_Int a, _Int c)
    {
        if (a.Get() == a.GetEx() && c.Get() == c.GetEx())
        {
            return a.Get() - c.Get();
        }
            Hack = true;
        return -1;
    }

	// MULTIPLICATION
    public static int operator *(_Int a, _Int c)
    {
        if (a.Get() == a.GetEx() && c.Get() == c.GetEx())
        {
            return a.Get() * c.Get();
        }
            Hack = true;
        return -1;
    }

	// DIVISION
    public static int operator /(_Int a, _Int c)
    {
        if (a.Get() == a.GetEx() && c.Get() == c.GetEx())
        {
            return a.Get() / c.Get();
        }
            Hack = true;
        return -1;
    }

	//=====  Object vs INT - INT VS INT  ====
	
    public static int operator +(int a, _Int c)
    {
        if (c.Get() == c.GetEx())  {
        	return a+ c.Get();
        }
            Hack = true;
        return -1;
    }
    public static int operator +(_Int c, int a)
    {
        if (c.Get() == c.GetEx())  {
        	return a+ c.Get();
        }
            Hack = true;
        return -1;
    }
    public static int operator -(int a, _Int c)
    {
        if (c.Get() == c.GetEx())  {
        	return a- c.Get();
        }
            Hack = true;
        return -1;
    }

    public static int operator -(_Int c, int a)
    {
        if (c.Get() == c.GetEx())  {
        	return c.Get()- a;
        }
            Hack = true;
        return -1;
    }
    public static int operator *(int a, _Int c)
    {
        if (c.Get() == c.GetEx())  {
        	return a* c.Get();
        }
            Hack = true;
        return -1;
    }

    public static int operator *(_Int c, int a)
    {
        if (c.Get() == c.GetEx())  {
        	return c.Get()* a;
        }
            Hack = true;
        return -1;
    }
    public static int operator /(int a, _Int c)
    {
        if (c.Get() == c.GetEx())  {
        	return a/ c.Get();
        }
            Hack = true;
        return -1;
    }

    public static int operator /(_Int c, int a)
    {
        if (c.Get() == c.GetEx())  {
        	return c.Get()/ a;
        }
            Hack = true;
        return -1;
    }

}
