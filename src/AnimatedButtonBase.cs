using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading.Tasks;
using System.Windows.Forms;

/// <summary>
/// Base for buttons that animate a press level and a hover level between 0 and 1; subclasses read
/// both values while painting.
/// </summary>
public abstract class AnimatedButtonBase : UserControl
{
    /// <summary>
    /// Press level, kept between 0 and 1 by the animation loops.
    /// </summary>
    float pressLevel = 0f;
    /// <summary>
    /// Hover level, kept between 0 and 1 by the animation loops.
    /// </summary>
    float hoverLevel = 0f;

    bool isPressed = false;
    bool isHovered = false;

    protected AnimatedButtonBase()
    {
    }



    /// <summary>
    /// Press level
    /// </summary>
    public float PressLevel()
    {
        return pressLevel;
    }

    /// <summary>
    /// Every change repaints, so a loop only has to set the level to move the animation.
    /// </summary>
    public void PressLevel(float value)
    {
        pressLevel = value;
        Invalidate();
    }



    /// <summary>
    /// Hover level
    /// </summary>
    public float HoverLevel()
    {
        return hoverLevel;
    }

    public void HoverLevel(float value)
    {
        hoverLevel = value;
        Invalidate();
    }



    protected Color GetDarkColor(Color color, float percent) => Color.FromArgb(
        color.A,
        (int) (color.R - percent * color.R),
        (int) (color.G - percent * color.G),
        (int) (color.B - percent * color.B));



    /// <summary>
    /// Each mouse event sets its flag before starting its ramp on the UI thread, so a running loop in
    /// the opposite direction sees the flag and stops.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        isPressed = true;
        RampPressUp();
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        isPressed = false;
        RampPressDown();
    }
    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);
        isHovered = true;
        RampHoverUp();
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        isHovered = false;
        RampHoverDown();
    }




    /// <summary>
    /// Runs at most 25 steps of 1/25 with 10 ms pauses, about 250 ms from 0 to 1. Coming from a
    /// partial level it may reach 1 early and stop there.
    /// </summary>
    private async void RampPressUp()
    {
        int animateTime = 25;
        float stepBase = 1f / animateTime;

        for (int i = 0; i < animateTime; i++)
        {
            // Mouse released during the ramp: leave the level as it is for the release loop to
            // take over.
            if (!isPressed)
                break;

            PressLevel(PressLevel() + stepBase);

            if (PressLevel() >= 1f)
            {
                PressLevel(1f);
                break;
            }

            Invalidate();

            await Task.Delay(10);
        }

        // After the loop, snap to exactly 1 so float rounding never leaves the level just short of
        // full.
        if (isPressed)
        {
            PressLevel(1f);
            Invalidate();
        }
    }


    /// <summary>
    /// Mirror of the press ramp: steps down by 1/25 and stops at 0 or when the button is pressed
    /// again.
    /// </summary>
    private async void RampPressDown()
    {
        int animateTime = 25;
        float stepBase = 1f / animateTime;

        for (int i = 0; i < animateTime; i++)
        {
            if (isPressed)
                break;

            PressLevel(PressLevel() - stepBase);

            // Overshooting below zero is clamped to 0, which ends the ramp.
            if (PressLevel() < 0f)
            {
                PressLevel(0f);
                break;
            }

            Invalidate();

            await Task.Delay(10);
        }

        if (!isPressed)
        {
            PressLevel(0f);
            Invalidate();
        }

    }


    /// <summary>
    /// Same 25-step ramp as the press, driven by the hover flag instead.
    /// </summary>
    private async void RampHoverUp()
    {
        int animateTime = 25;
        float stepBase = 1f / animateTime;

        for (int i = 0; i < animateTime; i++)
        {
            if (!isHovered)
                break;

            HoverLevel(HoverLevel() + stepBase);

            if (HoverLevel() >= 1f)
            {
                HoverLevel(1f);
                break;
            }

            Invalidate();

            await Task.Delay(10);
        }

        if (isHovered)
        {
            HoverLevel(1f);
            Invalidate();
        }
    }


    /// <summary>
    /// Fades the hover level back to 0 unless the pointer re-enters first.
    /// </summary>
    private async void RampHoverDown()
    {
        int animateTime = 25;
        float stepBase = 1f / animateTime;

        for (int i = 0; i < animateTime; i++)
        {
            if (isHovered)
                break;

            HoverLevel(HoverLevel() - stepBase);

            if (HoverLevel() < 0f)
            {
                HoverLevel(0f);
                break;
            }

            Invalidate();

            await Task.Delay(10);
        }

        if (!isHovered)
        {
            HoverLevel(0f);
            Invalidate();
        }
    }

}
