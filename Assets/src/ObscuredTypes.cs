/*
 * Wraps a double and an int in structs that record a hash each time the value is set. Implicit
 * conversions let them stand in for plain numbers. Their operators return plain values, not
 * wrapped ones.
 */
using UnityEngine;

public struct ManagedDouble
{
    private double _value;
    private uint hash;
    
    /// <summary>
    /// : this() zeroes every field first, since a struct constructor cannot call the value setter
    /// before all fields are assigned.
    /// </summary>
    private ManagedDouble(double init) : this() { value = init; }

    public double value
    {
        get { return _value; }
        set { _value = value; hash = (uint)value.GetHashCode(); }
    }
    
    
    /// <summary>
    /// Yields a plain double; storing it back in a ManagedDouble goes through the implicit
    /// conversion, which sets the hash again.
    /// </summary>
    public static double operator +(ManagedDouble a, double b) { return a.value + b; }
    public static double operator -(ManagedDouble a, double b) { return a.value - b; }
    
    public static double operator *(ManagedDouble a, double b) { return a.value * b; }
    public static implicit operator double(ManagedDouble d){ return d.value; }
    public static implicit operator ManagedDouble(double b) { return new ManagedDouble(b); }
}

public struct ManagedInt
{
    private int _value;
    private uint hash;
    
    private ManagedInt(int init) : this() { value = init; }
    
    public int value
    {
        get { return _value; }
        set { _value = value; hash = (uint)value.GetHashCode(); }
    }
    
    public static int operator +(ManagedInt a, int b) { return a.value + b; }
    public static int operator -(ManagedInt a, int b) { return a.value - b; }
    
    
    public static implicit operator int(ManagedInt d){ return d.value; }
    /// <summary>
    /// Each assignment from an int builds a new struct through the private constructor, so the hash
    /// always matches the stored value.
    /// </summary>
    public static implicit operator ManagedInt(int b) { return new ManagedInt(b); }
}
