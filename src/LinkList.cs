/// <summary>
/// 单链表: the store behind LSDelegate. Items keep their add order; an index counts from 0 at Head.
/// </summary>
public class LinkList<T>
{
    private Node<T> head;

    public Node<T> Head
    {
        get { return head; }
    }

    public void Append(T item)
    {
        Node<T> q = new Node<T>(item);
        if (head == null)
        {
            head = q;
            return;
        }
        Node<T> p = head;
        while (p.Next != null)
            p = p.Next;
        p.Next = q;
    }

    /// <summary>
    /// Index of the first item equal to value, or -1 when there is none.
    /// </summary>
    public int Locate(T value)
    {
        int i = 0;
        for (Node<T> p = head; p != null; p = p.Next, ++i)
        {
            if (Equals(p.Data, value))
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Removes the item at index i. An index outside the list (such as Locate's -1) removes nothing.
    /// </summary>
    public void Delete(int i)
    {
        if (i < 0 || head == null)
            return;
        if (i == 0)
        {
            head = head.Next;
            return;
        }
        Node<T> p = head;
        for (int j = 1; j < i && p.Next != null; ++j)
            p = p.Next;
        if (p.Next != null)
            p.Next = p.Next.Next;
    }
}
