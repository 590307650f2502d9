/*
 * Keeps a list of user records whose property changes are reported to bound views. Each User
 * setter stores the new value and then raises PropertyChanged with that property's name.
 * MainViewModel fills an ObservableCollection with 100 generated users when it is constructed, so
 * a grid bound to Data also sees items being added or removed.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
namespace WpfApplication6
{
    public class User : INotifyPropertyChanged
    {
        private int id;
    public int Id
    {
        get { return id; }
        set { id = value; OnPropertyChanged("Id"); }
    }
 
    private string userName;
    public string UserName
    {
        get { return userName; }
        set { userName = value; OnPropertyChanged("UserName"); }
    }
 
    private bool active;
    public bool Active
    {
        get { return active; }
        set { active = value; OnPropertyChanged("Active"); }
    }
 
    private bool approved;
    public bool Approved
    {
        get { return approved; }
        set { approved = value; OnPropertyChanged("Approved"); }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName)
    {
        // With no subscribers the event is null, so the check avoids invoking nothing.
        if (this.PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    }

    public class MainViewModel
    {
        private ObservableCollection<User> data;
 
        public ObservableCollection<User> Data
        {
            get { return data; }
            set { data = value; }
        }
 
        public MainViewModel()
        {
            GenerateData(100);
        }
 
        private void GenerateData(int count)
        {
            // Each user takes its index p as Id. Active is true for even p and Approved for
            // multiples of three, so p = 6 is both, p = 3 is only Approved and p = 1 is neither.
            this.data = new ObservableCollection<User>(
            Enumerable.Range(0, count)
                .Select(p => new User
                    {
                        Id = p,
                        Active = (p % 2 == 0),
                        Approved = (p % 3 == 0),
                        UserName = "User " + p
                    }).ToList());
        }
    }
}
