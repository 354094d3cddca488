/*
 * Shows a page of 27 tappable elements, a through z plus aa, and each one opens a CategoryListView
 * for its own category code. Every tap handler takes the same three steps. It stores its code in
 * the category field, plays a quick shrink-and-restore pulse on the tapped element, then pushes
 * the list page onto the navigation stack with the stored code. That field is the only state the
 * handlers share.
 */
using quaviza.Services;

namespace quaviza;

[SQLite.PreserveAttribute(AllMembers = true)]
public partial class CategoryPage : ContentPage
{
    Database _database = new Database();

    /// <summary>
    /// Holds the code of the most recently tapped element. Each handler writes it before its
    /// animation and reads it again only when building the next page, after both animation awaits.
    /// </summary>
    string category = "";

    public CategoryPage()
	{
		// Builds the named elements that the handlers animate (a to z, ee and aa). They are not
		// set until this runs.
		InitializeComponent();
	}
    /// <summary>
    /// Adds nothing to the base behaviour, so the page loads no data when it appears.
    /// </summary>
    protected override void OnAppearing()
    {
     
        base.OnAppearing();
    }

    /// <summary>
    /// Every handler below follows this pattern. For example, tapping a sets category to "a" and
    /// shrinks a to 80% over 50 ms. It then grows a back to full size over another 50 ms, and only
    /// then pushes CategoryListView("a"), about 100 ms after the tap.
    /// </summary>
    private async void a_Tapped(object sender, EventArgs e)
    {


        category = "a";


        // Awaiting each ScaleTo keeps the steps in order, so the page push waits until the element
        // is back at scale 1.
        await a.ScaleTo(0.8, 50);
        await a.ScaleTo(1, 50);
        // Passes the field rather than a literal, so the value used is whatever category holds
        // when this line runs after the two awaits.
        await Navigation.PushAsync(new CategoryListView(category));

    }
    private async void b_Tapped(object sender, EventArgs e)
    {

        category = "b";


        await b.ScaleTo(0.8, 50);
        await b.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void c_Tapped(object sender, EventArgs e)
    {
        category = "c";


        await c.ScaleTo(0.8, 50);
        await c.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void d_Tapped(object sender, EventArgs e)
    {
        category = "d";


        await d.ScaleTo(0.8, 50);
        await d.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    /// <summary>
    /// The element for code e is named ee because, inside this handler, the name e already refers
    /// to the EventArgs parameter and would hide a member called e.
    /// </summary>
    private async void e_Tapped(object sender, EventArgs e)
    {
        category = "e";


        await ee.ScaleTo(0.8, 50);
        await ee.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void f_Tapped(object sender, EventArgs e)
    {
        category = "f";


        await f.ScaleTo(0.8, 50);
        await f.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void g_Tapped(object sender, EventArgs e)
    {
        category = "g";


        await g.ScaleTo(0.8, 50);
        await g.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void h_Tapped(object sender, EventArgs e)
    {
        category = "h";

        await h.ScaleTo(0.8, 50);
        await h.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void i_Tapped(object sender, EventArgs e)
    {
        category = "i";


        await i.ScaleTo(0.8, 50);
        await i.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void j_Tapped(object sender, EventArgs e)
    {
        category = "j";


        await j.ScaleTo(0.8, 50);
        await j.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void k_Tapped(object sender, EventArgs e)
    {
        category = "k";


        await k.ScaleTo(0.8, 50);
        await k.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void l_Tapped(object sender, EventArgs e)
    {
        category = "l";


        await l.ScaleTo(0.8, 50);
        await l.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void m_Tapped(object sender, EventArgs e)
    {
        category = "m";


        await m.ScaleTo(0.8, 50);
        await m.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void n_Tapped(object sender, EventArgs e)
    {
        category = "n";


        await n.ScaleTo(0.8, 50);
        await n.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void o_Tapped(object sender, EventArgs e)
    {
        category = "o";


        await o.ScaleTo(0.8, 50);
        await o.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void p_Tapped(object sender, EventArgs e)
    {
        category = "p";


        await p.ScaleTo(0.8, 50);
        await p.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void q_Tapped(object sender, EventArgs e)
    {
        category = "q";


        await q.ScaleTo(0.8, 50);
        await q.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void r_Tapped(object sender, EventArgs e)
    {
        category = "r";


        await r.ScaleTo(0.8, 50);
        await r.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void s_Tapped(object sender, EventArgs e)
    {
        category = "s";
        await s.ScaleTo(0.8, 50);
        await s.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void t_Tapped(object sender, EventArgs e)
    {
        category = "t";


        await t.ScaleTo(0.8, 50);
        await t.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void u_Tapped(object sender, EventArgs e)
    {
        category = "u";


        await u.ScaleTo(0.8, 50);
        await u.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void v_Tapped(object sender, EventArgs e)
    {
        category = "v";


        await v.ScaleTo(0.8, 50);
        await v.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void w_Tapped(object sender, EventArgs e)
    {
        category = "w";


        await w.ScaleTo(0.8, 50);
        await w.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void x_Tapped(object sender, EventArgs e)
    {
        category = "x";


        await x.ScaleTo(0.8, 50);
        await x.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void y_Tapped(object sender, EventArgs e)
    {
        category = "y";


        await y.ScaleTo(0.8, 50);
        await y.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    private async void z_Tapped(object sender, EventArgs e)
    {
        category = "z";


        await z.ScaleTo(0.8, 50);
        await z.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
    /// <summary>
    /// The aa element is the only two-letter code. It follows the same pattern and passes "aa" to
    /// CategoryListView.
    /// </summary>
    private async void aa_Tapped(object sender, EventArgs e)
    {
        category = "aa";


        await aa.ScaleTo(0.8, 50);
        await aa.ScaleTo(1, 50);
        await Navigation.PushAsync(new CategoryListView(category));
    }
}
