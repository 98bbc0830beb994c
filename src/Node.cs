/// <summary>
/// Singly linked list node holding one value and a link to the next node; constructors leave the
/// value at default(T) and the link at null when not given.
/// </summary>
public class Node<T>
{
    private T data;
    private Node<T> next;

    public Node(T val, Node<T> p)  
    {
        data = val;
        next = p;
    }

    public Node(Node<T> p) 
    {
        next = p; 
    }

    public Node(T val)
    {
        data = val;
        next = null;
    }

    public Node()
    {
        data = default(T);
        next = null; 
    }

    public T Data
    {
        get { return data; }
        set { data = value; }
    }

    public Node<T> Next
    {
        get { return next; }
        set { next = value; }
    }
}
