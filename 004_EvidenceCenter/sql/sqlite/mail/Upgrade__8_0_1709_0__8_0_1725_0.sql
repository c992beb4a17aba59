UPDATE DbVersion SET Major = 8, Minor = 0, Build = 1725;
