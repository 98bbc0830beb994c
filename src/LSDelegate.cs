/*
 * Multicast-style callback holders for zero to three arguments, each keeping its handlers in a
 * LinkList and calling them from head to tail in the order they were added. The + operator creates
 * the holder when it is null, so `x += handler` works on an unassigned field, while - on a null
 * holder returns null. Removal finds a handler's index with Locate and then deletes that index.
 */
using System;


/// <summary>
/// 一个没参数的delegate拓展方法类
/// </summary>
public class LSDelegate
{
    /// 使用链表  存储 
    private LinkList<Action> list = new LinkList<Action>();

    /// <summary>
    /// 重载+运算符
    /// </summary>
    /// <param name="a">this</param>
    /// <param name="b">Action传入的方法</param>
    /// <returns></returns>
    public static LSDelegate operator +(LSDelegate a, Action b)
    {
        // Creating the holder here lets `+=` be used without first assigning a new instance.
        if (a == null)
            a = new LSDelegate();
        // Nothing here checks for duplicates before appending.
        a.list.Append(b);
        return a;
    }

    /// <summary>
    /// 重载-运算符
    /// </summary>
    /// <param name="a">this</param>
    /// <param name="b">Action传入的方法</param>
    /// <returns></returns>
    public static LSDelegate operator -(LSDelegate a, Action b)
    {
        if (a == null)
            return null;

        int index = a.list.Locate(b);

        // A negative index means the handler was not found, and the holder is returned unchanged.
        if (index < 0)
        {
            return a;
        }
        a.list.Delete(index);
        return a;
    }

    /// <summary>
    /// 触发函数
    /// </summary>
    public void Invoke()
    {
        // No exception is caught, so a handler that throws stops the handlers after it from
        // running.
        for (Node<Action> i = list.Head; i != null; i = i.Next)
        {
            i.Data();
        }
    }
}

/// <summary>
/// 一个带参数的delegate拓展方法类
/// </summary>
public class LSDelegate<T>
{
    private LinkList<Action<T>> list = new LinkList<Action<T>>();

    /// <summary>
    /// Returning the same instance means `a += b` leaves the variable pointing at the holder it
    /// already had.
    /// </summary>
    public static LSDelegate<T> operator +(LSDelegate<T> a, Action<T> b)
    {
        if (a == null)
            a = new LSDelegate<T>();
        a.list.Append(b);
        return a;
    }

    public static LSDelegate <T> operator -(LSDelegate<T> a, Action<T> b)
    {
        if (a == null)
            return null;
        // Locate's result goes straight to Delete with no not-found check, so removing a handler
        // that was never added depends on how Delete treats that index.
        a.list.Delete(a.list.Locate(b));
        return a;
    }

    public void Invoke(T arg)
    {
        for (Node<Action<T>> i = list.Head; i != null; i = i.Next)
        {
            i.Data(arg);
        }

    }
}
/// <summary>
/// 一个带两个参数的delegate拓展方法类
/// </summary>
public class LSDelegate<T1, T2>
{
    private LinkList<Action<T1, T2>> list = new LinkList<Action<T1, T2>>();

    public static LSDelegate<T1,T2> operator +(LSDelegate<T1, T2> a, Action<T1, T2> b)
    {
        if (a == null)
            a = new LSDelegate<T1, T2>();
        a.list.Append(b);
        return a;
    }

    public static LSDelegate<T1, T2> operator -(LSDelegate<T1, T2> a, Action<T1, T2> b)
    {
        if (a == null)
            return null;
        a.list.Delete(a.list.Locate(b));
        return a;
    }

    public void Invoke(T1 arg1,T2 arg2)
    {
        for (Node<Action<T1,T2>> i = list.Head; i != null; i = i.Next)
        {
            i.Data(arg1,arg2);
        }

    }
}
/// <summary>
/// 一个带三个参数的delegate拓展方法类
/// </summary>
public class LSDelegate < T1, T2,T3>
{
    private LinkList<Action<T1, T2, T3>> list = new LinkList<Action<T1, T2, T3>>();

    public static LSDelegate<T1, T2, T3> operator +(LSDelegate<T1, T2, T3> a, Action<T1, T2, T3> b)
    {
        if (a == null)
            a = new LSDelegate<T1, T2, T3>();
        a.list.Append(b);
        return a;
    }

    public static LSDelegate<T1, T2, T3> operator -(LSDelegate<T1, T2, T3> a, Action<T1, T2, T3> b)
    {
        if (a == null)
            return null;
        a.list.Delete(a.list.Locate(b));
        return a;
    }

    public void Invoke(T1 arg1, T2 arg2, T3 arg3)
    {
        for (Node<Action<T1, T2,T3>> i = list.Head; i != null; i = i.Next)
        {
            i.Data(arg1, arg2,arg3);
        }

    }

}
